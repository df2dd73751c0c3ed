/*
 * Runs one level of a dinosaur-defence mode whose level number comes from the "level" PlayerPrefs
 * key rather than from the scene. Start freezes time, hides the result panels and writes the
 * level's briefing. Each Update re-reads the objects tagged "Enemy" and "Goats", refreshes the
 * level and kill labels, and queues checklevelunlock and ChecGameover 0.05 s ahead. A win needs no
 * enemies left while gameover is false, and a loss goes through gameovercal. Both end in a frozen
 * state that shows a panel, guarded by a one-ad flag, and the public handlers serve the pause,
 * resume, replay, menu and next buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// StartingGame hides three of these panels; lvelcompletedpnl is shown only when level 10 is
	/// won.
	/// </summary>
	public GameObject Pausepnl, lvelcmpltepnl, gameoverpnl, GameStartingBtn, gunInfoImage, lvelcompletedpnl;
	public AS_ActionCamera camScript;
	public float GameTime;
	public GameObject[] enemies;
	public Text LevelNumber, helptext, gunInfo, killLabel;
	public bool gameover, paused;
	float time;
	public GameObject gameplay, begain, player, camera, LevelMangerObj, AnimalAtackRedImage,PauseBtn,RadarMap;
	int levelNumber;
		int goatsAtGameOver,interstitialCall=1;
		public GameObject[] Goat;
		public AdmobVNTIS_Interstitial admobInter;

	/// <summary>
	/// Static, so it survives scene reloads within one run, and nextbtn adds 1 to it each time.
	/// Starting from 1 on level 1, two presses of next make it 3 on level 3, which is when the M16
	/// message shows; if the count differs, the message stays hidden.
	/// </summary>
	private static int gunInfoShow = 1;

	// Use this for initialization
	void Start()
	{
		PlayerPrefs.SetString("ShakeCamera","NotShakeCamera");
		AnimalAtackRedImage.SetActive (false);
		PauseBtn.SetActive (true);
		RadarMap.SetActive (true);
		
		PlayerPrefs.SetInt("guishow",1);
		// Time starts frozen and the action camera disabled; in this file only resume, Reply and
		// nextbtn set timeScale back to 1, and FirstStratingGame re-enables the camera.
		Time.timeScale = 0;	
		camScript = GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
		camScript.enabled = false;

		gameover = false;
		paused = false;

		DamageManager.kills = 0;	
		StartingGame ();
		AudioListener.pause = false;
		// The briefing count is always one more than the level number, so level 4 reads '5';
		// levels outside 1 to 10 keep the inspector text.
		if (PlayerPrefs.GetInt("level") == 1) 
		{
			helptext.text = "Save Humans, '2' Dinosaurs are Coming to Tear Them";
		}
		if (PlayerPrefs.GetInt ("level") == 2) 
		{
			helptext.text = "Save Humans, '3' Dinosaurs are Coming to Tear Them";

		}
		if (PlayerPrefs.GetInt("level") == 3) 
		{
			helptext.text = "Save Humans, '4' Dinosaurs are Coming to Tear Them";
			if(gunInfoShow==3)
			{
				gunInfoImage.SetActive(true);
				gunInfo.text = "M16 Gun is Unlocked";
			}

		}
		if (PlayerPrefs.GetInt("level") == 4) 
		{
			helptext.text = "Save Humans, '5' Dinosaurs are Coming to Tear Them";

		}
		if (PlayerPrefs.GetInt("level") == 5) 
		{
			helptext.text = "Save Humans, '6' Dinosaurs are Coming to Tear Them";

		}
		if (PlayerPrefs.GetInt("level") == 6)
		{
			helptext.text = "Save Humans, '7' Dinosaurs are Coming to Tear Them";
			if(gunInfoShow==6)
			{
				gunInfoImage.SetActive(true);
				gunInfo.text = "HK-MP5 Gun is Unlocked";
			}
		}
		if (PlayerPrefs.GetInt("level") == 7) 
		{
			helptext.text = "Save Humans, '8' Dinosaurs are Coming to Tear Them";
		}
		if (PlayerPrefs.GetInt("level") == 8) 
		{
			helptext.text = "Save Humans, '9' Dinosaurs are Coming to Tear Them";

		}
		if (PlayerPrefs.GetInt ("level") == 9) 
		{
			helptext.text = "Save Humans, '10' Dinosaurs are Coming to Tear Them";
			if(gunInfoShow==9)
			{
				gunInfoImage.SetActive(true);
				gunInfo.text = "MKH-11 Gun is Unlocked";
			}
		}
		if (PlayerPrefs.GetInt("level") == 10) 
		{
			helptext.text = "Save Humans, '11' Dinosaurs are Coming to Tear Them";

		}
			
			// When no ad object exists in the scene, admobInter stays null and every ad call in
			// this class is skipped.
			if (GameObject.Find ("AdmobVNTISInterstitialObject") != null) {
				admobInter = GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial> ();

			}
	}
	/// <summary>
	/// Hides the pause, level-complete and game-over panels; the level-10 panel and gunInfoImage
	/// are left as the scene sets them.
	/// </summary>
	void StartingGame ()
	{
		Pausepnl.SetActive (false);
		lvelcmpltepnl.SetActive (false);
		gameoverpnl.SetActive (false);
	}

	// Update is called once per frame
	void Update()
	{
		// Applies the sound setting every frame; any value other than 0 or 1 leaves the listener
		// as it was.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = false;
		}

		else  if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.pause = true;
		}

		levelNumber=PlayerPrefs.GetInt("level");
		LevelNumber.text = "Level:" + levelNumber.ToString();

		// Both arrays are rebuilt each frame from tags, so the checks queued below see live
		// counts, and destroyed or retagged objects drop out.
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
			Goat = GameObject.FindGameObjectsWithTag ("Goats");
		if (PlayerPrefs.GetInt("level") == 1) 
		{
			// goatsAtGameOver is the number of "Goats" objects at which the game is lost; level 6 and
			// 8 leave it at its previous value, which is 0 on a fresh scene.
			goatsAtGameOver = 3;
			// The target shown is one more than the level, so level 3 with one kill reads "Kills :
			// 1/4"; the label only shows progress, and the win itself comes from the enemies array
			// being empty.
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 2;
		}

		if (PlayerPrefs.GetInt("level") == 2) 
		{
			goatsAtGameOver = 3;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 3;
			
		}

		if (PlayerPrefs.GetInt("level") == 3) 
		{
			goatsAtGameOver = 3;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 4;
			
		}

		if (PlayerPrefs.GetInt("level") == 4) 
		{
			goatsAtGameOver = 3;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 5;
			
		}

		if (PlayerPrefs.GetInt("level") == 5) 
		{
			
			goatsAtGameOver = 3;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 6;
			
		}
		if (PlayerPrefs.GetInt("level") == 6) 
		{
			
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 7;
			
		}
		if (PlayerPrefs.GetInt("level") == 7) 
		{
			
			goatsAtGameOver = 3;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 8;
			
		}
		if (PlayerPrefs.GetInt("level") == 8) 
		{
			
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 9;
			
		}
		if (PlayerPrefs.GetInt("level") == 9) 
		{
			goatsAtGameOver = 3;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 10;
			
		}
		if (PlayerPrefs.GetInt("level") == 10) 
		{
			
			goatsAtGameOver = 11;
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 11;
			
		}


			// Invoke runs on scaled time, so while timeScale is 0 these checks wait; one pair is
			// queued per frame, and each reads the arrays as they stand when it fires.
			Invoke ("checklevelunlock", 0.05f);
			Invoke ("ChecGameover", 0.05f);
	}

		void ChecGameover()
		{
			// The loss fires when the "Goats" count exactly equals goatsAtGameOver; a count that
			// skips past that value never triggers it.
			if (goatsAtGameOver == Goat.Length) {
				// Only sets gameover and schedules the panel; the freeze and the panel follow 1 s
				// later.
				gameovercal ();
			}

			if (PlayerPrefs.GetInt ("level") == 10 && goatsAtGameOver == Goat.Length) {
				gameovercal ();

			}
		}

		void checklevelunlock()
		{
			// A win needs zero tagged enemies while gameover is false; gameovercal sets it true, so
			// no win follows a queued game over.
			if (enemies.Length==0 && gameover==false) 
			{
				// Levels 1 to 9 each set the unlock key for the next level; level 10 sets none and
				// reaches its own panel through gamefinshdone.
				PlayerPrefs.SetInt ("guishow", 2);
				

				if (PlayerPrefs.GetInt ("level") == 1) 
				{
					PlayerPrefs.SetInt("levelunlock2",1);
				}

				else if (PlayerPrefs.GetInt ("level") == 2) 
				{
					PlayerPrefs.SetInt("levelunlock3",3);
				}

				else if (PlayerPrefs.GetInt ("level") == 3) 
				{
					PlayerPrefs.SetInt("levelunlock4",1);
				}
				else if (PlayerPrefs.GetInt ("level") == 4) 
				{
					PlayerPrefs.SetInt("levelunlock5",1);
				}
				else if (PlayerPrefs.GetInt ("level") == 5) 
				{
					PlayerPrefs.SetInt("levelunlock6",1);
				}
				else if (PlayerPrefs.GetInt ("level") == 6) 
				{
					PlayerPrefs.SetInt("levelunlock7",1);
				}
				else if (PlayerPrefs.GetInt ("level") == 7) 
				{
					PlayerPrefs.SetInt("levelunlock8",1);
				}
				else if (PlayerPrefs.GetInt ("level") == 8) 
				{
					PlayerPrefs.SetInt("levelunlock9",1);
				}
				else if (PlayerPrefs.GetInt ("level") == 9) 
				{
					PlayerPrefs.SetInt("levelunlock10",1);
				}
				// Delays the complete panel by 1.05 s; repeated calls while still unfrozen queue
				// several of these, which the interstitialCall flag keeps from showing more than one
				// ad.
				Invoke("gamefinshdone",1.05f);
				

			
			}
		}

	/// <summary>
	/// Freezes time, disables the camera, shows the pause panel and hides the radar and pause
	/// button; resume undoes each of these steps.
	/// </summary>
	public void pause()
	{
		RadarMap.SetActive (false);
		PauseBtn.SetActive (false);
		PlayerPrefs.SetInt("guishow",2);
		Time.timeScale = 0;
		camScript.enabled = false;
		Pausepnl.SetActive (true);
		AudioListener.pause=true;
			// Pausing shows an interstitial every time, unlike the game-over and complete panels,
			// which are capped at one ad per scene by interstitialCall.
			if (admobInter != null) {
				admobInter.showInterstitial ();
			}
	}
	public void FirstStratingGame()
	{
	
		// DontRequireReceiver lets the message pass with no error when nothing on LevelMangerObj
		// has StratFirst.
		LevelMangerObj.SendMessage("StratFirst",SendMessageOptions.DontRequireReceiver);
		
		GameStartingBtn.SetActive(false);
	camScript.enabled = true;
	
	}

	public void resume()
	{
		RadarMap.SetActive (true);
		PauseBtn.SetActive (true);

		PlayerPrefs.SetInt("guishow",1);
		Time.timeScale = 1;
		camScript.enabled = true;
		Pausepnl.SetActive (false);
		AudioListener.pause = false;
	}

	void gameovercal()
	{
		gameover = true;
		// The 1 s delay counts scaled time, so it elapses only while time is running; the panel
		// then appears and time is frozen.
		Invoke("GameOverPanelCall",1f);

	}
	void GameOverPanelCall()
	{
		PlayerPrefs.SetInt("guishow",2);
		RadarMap.SetActive (false);
		PauseBtn.SetActive (false);
		camScript.enabled = false;
               gameoverpnl.SetActive (true);
                AudioListener.pause=true;
                Time.timeScale = 0;
				PlayerPrefs.GetInt("guishow",2);
				// interstitialCall starts at 1 and becomes 2 after the first ad, so game over and level
				// complete share a single ad per scene load.
				if (admobInter != null && interstitialCall==1) {
				admobInter.showInterstitial ();
				interstitialCall=2;
			}
	}
	void Rediamgefalse()
	{
		AnimalAtackRedImage.SetActive (false);
	}

	void gamefinshdone()
	{
		// Levels 1 to 9 show lvelcmpltepnl and level 10 shows lvelcompletedpnl; apart from the
		// panel, both branches freeze and show the ad the same way.
		if (PlayerPrefs.GetInt("level") != 10) 
		{
			RadarMap.SetActive (false);
			PauseBtn.SetActive (false);
			camScript.enabled = false;
			AudioListener.pause=true;
			PlayerPrefs.SetInt("guishow",2);
			lvelcmpltepnl.SetActive (true);
			Time.timeScale = 0;
				if (admobInter != null && interstitialCall==1) {
				admobInter.showInterstitial ();
				interstitialCall=2;
			}
		}
		else
		{
			RadarMap.SetActive (false);
			PauseBtn.SetActive (false);
			camScript.enabled = false;
			AudioListener.pause=true;
			PlayerPrefs.SetInt("guishow",2);
			lvelcompletedpnl.SetActive (true);
			Time.timeScale = 0;
				if (admobInter != null && interstitialCall==1) {
				admobInter.showInterstitial ();
				interstitialCall=2;
			}
		}
	}
	/// <summary>
	/// Reloads the current scene, so the level stored in "level" is played again and gunInfoShow is
	/// unchanged.
	/// </summary>
	public void Reply()
	{
		
		Application.LoadLevel(Application.loadedLevel);
		Pausepnl.SetActive (false);
		lvelcmpltepnl.SetActive (false);
		gameoverpnl.SetActive (false);
		camScript.enabled = true;
		Time.timeScale = 1;
	}
	public void mainmenu()
	{
		Application.LoadLevel ("MainMenu");
	}
	public void nextbtn()
	{
			
			// Levels share this scene, so advancing means raising "level" and reloading: level 4
			// becomes 5, and the reloaded Start writes the level 5 briefing.
			PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") +1);
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;
		gunInfoShow++;
		lvelcmpltepnl.SetActive (false);
		gameoverpnl.SetActive (false);
	}
}
