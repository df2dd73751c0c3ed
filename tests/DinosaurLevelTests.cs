/*
 * Drives the dinosaur level through Host's typed commands and checks what GameManager shows:
 * panels, labels, time scale, audio pause, the unlock keys and the ad count. Each test begins with
 * Start, which clears the static prefs, sets gunInfoShow and loads the level. Waits are unscaled
 * seconds run as 0.02 s frames, so timers queued on scaled time stop while the game is frozen.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Commands;

public class DinosaurLevelTests
{
	static GameManager Start(int level)
	{
		// PlayerPrefs lives in static memory for the whole test run, so keys from an earlier test
		// would leak in; StartDino sets "level" again afterwards.
		PlayerPrefs.DeleteAll();
		// gunInfoShow is static: it lasts the test run as it lasts a game's run.
		typeof(GameManager).GetField("gunInfoShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
		Host.StartDino(level);
		// The load has already happened inside StartDino's frame, so this finds the new scene's
		// manager.
		return Object.FindObjectOfType<GameManager>();
	}

	[Fact]
	public void LevelStartsFrozenWithItsHintAndCount()
	{
		// Level 4 builds five dinosaurs, because DinoScene's loop runs from 0 up to the level
		// inclusive, which gives the 5 in the help text and the kill label.
		GameManager game = Start(4);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.GameStartingBtn.activeSelf);
		Assert.False(game.Pausepnl.activeSelf || game.lvelcmpltepnl.activeSelf || game.gameoverpnl.activeSelf);
		Assert.Equal("Level:4", game.LevelNumber.text);
		Assert.Equal("Save Humans, '5' Dinosaurs are Coming to Tear Them", game.helptext.text);
		Assert.Equal("Kills : 0/5", game.killLabel.text);
	}

	[Fact]
	public void StartButtonRunsTheGame()
	{
		GameManager game = Start(1);
		// The click runs FirstStratingGame on the first active behaviour whose own class declares
		// it.
		Do("click FirstStratingGame");
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.GameStartingBtn.activeSelf);
		Assert.True(game.camScript.enabled);
	}

	[Fact]
	public void KillsAreCountedAndSoundFollowsItsKey()
	{
		GameManager game = Start(9);
		// Level 9 has ten dinosaurs. Each wait of 0.1 s runs five frames, so the sound key is seen
		// before AudioListener.pause is checked.
		Do("click FirstStratingGame", "kill", "sound 0", "wait 0.1");
		Assert.Equal("Kills : 1/10", game.killLabel.text);
		Assert.True(AudioListener.pause);
		Do("sound 1", "wait 0.1");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void LastKillUnlocksTheNextLevelThenShowsTheCompletePanel()
	{
		GameManager game = Start(1);
		// Level 1 has two dinosaurs, so two kills finish it. After 0.5 s the unlock key is set but
		// the panel is not, and it appears by 1.2 s in all.
		Do("click FirstStratingGame", "kill", "kill", "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("levelunlock2"));
		Assert.False(game.lvelcmpltepnl.activeSelf);
		Do("wait 0.7");
		Assert.True(game.lvelcmpltepnl.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(game.RadarMap.activeSelf || game.PauseBtn.activeSelf);
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void LevelTenShowsTheFinalPanelAndUnlocksNothing()
	{
		// Level 10 builds eleven dinosaurs, and eleven kills finish it.
		GameManager game = Start(10);
		Do("click FirstStratingGame");
		for (int dinosaur = 0; dinosaur < 11; dinosaur++)
			Do("kill");
		Do("wait 1.2");
		Assert.True(game.lvelcompletedpnl.activeSelf);
		Assert.False(game.lvelcmpltepnl.activeSelf);
		// No key with levelunlock in its name is set at all.
		Assert.DoesNotContain("levelunlock", PlayerPrefs.List());
	}

	[Fact]
	public void GoatsDownToTheLevelsValueEndTheGame()
	{
		GameManager game = Start(1);
		// Two eats leave three of the five goats, and the kills are then queued behind the game
		// over.
		Do("click FirstStratingGame", "eat", "eat", "wait 0.1", "kill", "kill", "wait 0.8");
		Assert.False(game.gameoverpnl.activeSelf);
		Do("wait 0.3");
		Assert.True(game.gameoverpnl.activeSelf);
		// The kills that follow a queued game over win nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("levelunlock2"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void CompleteAndGameOverInOneFrameAskForOneAd()
	{
		GameManager game = Start(1);
		// The game-over panel waits 0.05 s less, so goats lost three frames after the last kill
		// bring both panels in the same frame.
		Do("click FirstStratingGame", "wait 0.1", "kill", "kill", "wait 0.06", "eat", "eat", "wait 1.2");
		Assert.True(game.lvelcmpltepnl.activeSelf && game.gameoverpnl.activeSelf);
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void PauseFreezesAndAsksForAnAdEachTimeAndResumeUndoesIt()
	{
		// Each pause asks for an ad, so two pauses give two.
		GameManager game = Start(1);
		Do("click FirstStratingGame", "click pause");
		Assert.True(game.Pausepnl.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(game.RadarMap.activeSelf || game.PauseBtn.activeSelf);
		Assert.True(AudioListener.pause);
		Do("click resume", "click pause");
		Assert.Equal(2, Ads);
		Do("click resume");
		Assert.False(game.Pausepnl.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(game.RadarMap.activeSelf && game.PauseBtn.activeSelf);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ReplyNextAndMainMenuLoadTheirScenes()
	{
		Start(1);
		// Reply after one kill reloads level 1 frozen with the kill count back at zero. The two
		// nextbtn clicks then step through level 2 to level 3.
		Do("click FirstStratingGame", "kill", "wait 0.1", "click Reply");
		GameManager game = Object.FindObjectOfType<GameManager>();
		Assert.Equal("Kills : 0/2", game.killLabel.text);
		Assert.Equal(0, Time.timeScale);
		Do("click nextbtn", "click nextbtn");
		game = Object.FindObjectOfType<GameManager>();
		Assert.Equal("Level:3", game.LevelNumber.text);
		Assert.True(game.gunInfoImage.activeSelf);
		Assert.Equal("M16 Gun is Unlocked", game.gunInfo.text);
		Do("click mainmenu");
		Assert.Equal(0, Application.loadedLevel);
	}
}
