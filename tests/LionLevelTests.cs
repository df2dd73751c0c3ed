/*
 * Drives the twelve lion scenes through Host's typed commands and checks GamePlay's labels, health
 * and blood bar, its panels, the lion's clip, the joystick axes and the camera scripts. Start
 * clears the prefs and the static CaughtEnemy flag, both of which outlive a scene load, then loads
 * the scene and returns its GamePlay. Panels is indexed in the order LionScene builds it: gameplay
 * 0, pause 1, failed 2, complete 3. Waits are unscaled seconds run as 0.02 s frames.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Commands;

public class LionLevelTests
{
	static GamePlay Start(int scene)
	{
		PlayerPrefs.DeleteAll();
		// If an earlier test left a catch flagged, the lion would bite on its first Update here.
		TargetScript.CaughtEnemy = false;
		Host.StartLion(scene);
		return Object.FindObjectOfType<GamePlay>();
	}

	/// <summary>
	/// The clip name that Animation.Play last stored on the lion, or null.
	/// </summary>
	static string Playing => Object.FindObjectOfType<LionControl>().GetComponent<Animation>().playing;

	static ETCJoystick Joystick(GamePlay level) => level.LeftJoyStick.GetComponent<ETCJoystick>();

	[Fact]
	public void LevelStartsWithItsHintForFourSecondsAndFullHealth()
	{
		// Scene 11 asks for 8 thieves out of the ten that are built.
		GamePlay level = Start(11);
		Assert.Equal("Caught 8 Thief For Complete the Current Level", level.HintLabel.text);
		Assert.Equal("8", level.EnemyesLabel.text);
		Assert.Equal(10f, GamePlay.palyerhealth);
		Assert.Equal(1f, level.playerBloodbar.fillAmount);
		Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(level.Panels, panel => panel.activeSelf));
		// The hint panel is still shown at 3.9 s and gone by 4.1 s.
		Do("wait 3.9");
		Assert.True(level.HintPanel.activeSelf);
		Do("wait 0.2");
		Assert.False(level.HintPanel.activeSelf);
	}

	[Fact]
	public void HealthDrainsAtTheScenesRate()
	{
		GamePlay level = Start(1);
		// In scene 1, health falls from 10 to 7 in 10 s, that is 0.3 a second, and the bar is
		// health over 10.
		Do("wait 10");
		Assert.Equal(7f, GamePlay.palyerhealth, 0.01f);
		Assert.Equal(GamePlay.palyerhealth / 10f, level.playerBloodbar.fillAmount);
	}

	[Fact]
	public void HealthBelowZeroFailsTheLevelThreeSecondsLater()
	{
		GamePlay level = Start(1);
		// At 0.3 a second, 10 reaches zero near 33.3 s, so 33.4 s is just past it.
		Do("wait 33.4");
		Assert.Equal("die", Playing);
		Assert.False(level.LeftJoyStick.activeSelf);
		Assert.True(level.LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled);
		Assert.False(level.LionMainCamera.GetComponent<CamFollowLion>().enabled);
		Assert.False(level.Panels[2].activeSelf);
		Do("wait 3");
		Assert.True(level.Panels[2].activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void CatchingThievesCountsDownToTheCompletePanel()
	{
		// Scene 2 asks for two thieves. One catch leaves the label at 1 and nine thieves active,
		// with the lion biting and both axes locked.
		GamePlay level = Start(2);
		Do("catch", "wait 0.1");
		Assert.Equal("1", level.EnemyesLabel.text);
		Assert.Equal(9, Object.FindObjectsOfType<TargetScript>().Length);
		Assert.Equal("bite", Playing);
		Assert.False(Joystick(level).axisY.enable || Joystick(level).axisX.enable);
		Do("wait 2");
		Assert.Equal("idle", Playing);
		Assert.False(Joystick(level).axisY.enable);
		Do("wait 1.5");
		Assert.True(Joystick(level).axisY.enable && Joystick(level).axisX.enable);
		// The second catch wins the scene: the label reads 00 and PPTwo is set to 2, and the
		// complete panel comes about 5 s later.
		Do("catch", "wait 4.9");
		Assert.Equal("00", level.EnemyesLabel.text);
		Assert.Equal(2, PlayerPrefs.GetInt("PPTwo"));
		Assert.False(level.Panels[3].activeSelf);
		Do("wait 0.2");
		Assert.True(level.Panels[3].activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void ACatchSoonAfterAnotherKeepsItsOwnBiteAndLockout()
	{
		// The second catch comes 2.5 s after the first. It still bites and is locked 1.5 s later,
		// so the first catch's timers do not cut it short.
		GamePlay level = Start(3);
		Do("catch", "wait 2.5", "catch", "wait 1.5");
		Assert.Equal("bite", Playing);
		Assert.False(Joystick(level).axisY.enable || Joystick(level).axisX.enable);
		Do("wait 2.1");
		Assert.True(Joystick(level).axisY.enable && Joystick(level).axisX.enable);
	}

	[Fact]
	public void SceneTwelveIsWonByItsTenthCatch()
	{
		// Scene 12 needs all ten thieves that LionScene builds.
		GamePlay level = Start(12);
		for (int thief = 0; thief < 10; thief++)
			Do("catch", "wait 0.1");
		Assert.Equal("00", level.EnemyesLabel.text);
		Do("wait 5");
		Assert.True(level.Panels[3].activeSelf);
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void SceneOneStopsDrainingOnceWonAndNeverLowersItsProgressKey()
	{
		Start(1);
		// A higher value already stored in PPOne stays after scene 1 is won, and health stops
		// draining once the scene is won.
		PlayerPrefs.SetInt("PPOne", 4);
		Do("wait 1", "catch", "wait 0.1");
		float health = GamePlay.palyerhealth;
		Do("wait 1");
		Assert.Equal(health, GamePlay.palyerhealth);
		Assert.Equal(4, PlayerPrefs.GetInt("PPOne"));
	}

	[Fact]
	public void SceneTenShowsTheCompletePanelAfterThreeSecondsWithNoAd()
	{
		// Scene 10 is won by five catches. Its panel comes after 3 s and no ad is asked for.
		GamePlay level = Start(10);
		Do("catch", "catch", "catch", "catch", "catch", "wait 3.1");
		Assert.True(level.Panels[3].activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("PPTen"));
		Assert.Equal(0, Ads);
	}

	[Fact]
	public void NoWinOnceHealthIsBelowZero()
	{
		GamePlay level = Start(1);
		// The catch comes after health has fallen below zero, so neither the key nor the complete
		// panel follows.
		Do("wait 33.4", "catch", "wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt("PPOne"));
		Assert.False(level.Panels[3].activeSelf);
	}

	[Fact]
	public void PauseFreezesWithOneAdPerSceneAndResumeUndoesIt()
	{
		// Two pauses in one scene ask for one ad, unlike the dinosaur level.
		GamePlay level = Start(3);
		Do("click PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.False(level.LeftJoyStick.activeSelf);
		Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(level.Panels, panel => panel.activeSelf));
		Do("click ResumeButton", "click PauseButton", "click ResumeButton");
		Assert.Equal(1, Ads);
		Assert.Equal(1, Time.timeScale);
		Assert.True(level.LeftJoyStick.activeSelf);
		Assert.Equal(new[] { true, false, false, false }, System.Array.ConvertAll(level.Panels, panel => panel.activeSelf));
	}

	[Fact]
	public void RestartNextMainMenuAndRateButtons()
	{
		Start(4);
		// Restart rebuilds scene 4, so its label and all ten thieves come back. NextButton then
		// loads build index 5.
		Do("catch", "click RestartButton");
		Assert.Equal("4", Object.FindObjectOfType<GamePlay>().EnemyesLabel.text);
		Assert.Equal(10, Object.FindObjectsOfType<TargetScript>().Length);
		Do("click NextButton");
		Assert.Equal(5, Application.loadedLevel);
		Do("click RateButton");
		Assert.Equal(string.Empty, Application.openedURL);
		Do("click MainmenuButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CameraOrbitsTheLionForThreeSecondsWithTheJoystickLocked()
	{
		// The lion stands at the origin and the camera starts at (0, 3, -6).
		GamePlay level = Start(5);
		Transform camera = level.LionMainCamera.transform;
		Do("click CamerarotateFunction", "wait 1");
		Assert.NotEqual(new Vector3(0, 3, -6).ToString(), camera.position.ToString());
		// The lion stands at the origin, so an orbit keeps the camera 6 from it across the ground.
		Assert.Equal(6f, System.MathF.Sqrt(camera.position.x * camera.position.x + camera.position.z * camera.position.z), 0.01f);
		Assert.False(level.LeftJoyStick.activeSelf || Joystick(level).axisX.enable || Joystick(level).axisY.enable);
		Do("wait 2.1");
		Assert.False(level.LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled);
		string stopped = camera.position.ToString();
		Do("wait 1");
		Assert.Equal(stopped, camera.position.ToString());
	}

	[Fact]
	public void JoystickSetsTheSpeedAndTheClip()
	{
		GamePlay level = Start(1);
		// Each row gives a button, the Y-axis speed it should set and the clip it should play.
		foreach ((string button, float speed, string clip) in new[] { ("JoyStickMoveUP", 10f, "run"), ("JoyStickMoveDown", 5f, "walk"),
			("JoyStickMoveLeft", 5f, "walk"), ("JoyStickMoveRight", 4f, "walk"), ("JoyStickPressedEnd", 0f, "idle") })
		{
			Do("click " + button);
			Assert.Equal((speed, clip), (Joystick(level).axisY.speed, Playing));
		}
	}

	[Fact]
	public void AttackBitesThenIdles()
	{
		Start(1);
		Do("click AttackButton");
		Assert.Equal("bite", Playing);
		Do("wait 2.1");
		Assert.Equal("idle", Playing);
	}
}
