/*
 * Runs a chase level whose settings come from the scene's build index. Start picks the target
 * count and hint for indexes 1 to 12, resets health to 10 and shows Panels[0]. Each Update drains
 * the static palyerhealth at a rate set per scene and mirrors it on the blood bar. It fails the
 * level once health drops below 0 and wins once TotalEnmyes reaches 0 with health left. Catches
 * come in through EnemyDeadDecrement, and the fail, win and pause paths each switch Panels, freeze
 * time and share a one-ad flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	public GameObject LionMainCamera,LeftJoyStick;
	int Dianimationplayonce;
	public GameObject Dino;
	public AnimationClip die;
	/// <summary>
	/// Static, so other scripts can read or change it without a reference; Start sets it to 10,
	/// which is also the divisor for the blood bar.
	/// </summary>
	public static float palyerhealth;
	public Image playerBloodbar;
	public bool LevelFailed,LevelComplete;
	public Text EnemyesLabel;
	public int TotalEnmyes;
	/// <summary>
	/// Only the level 1 drain checks this flag; a level 1 win sets it and stops the drain there.
	/// </summary>
	bool HealthBarStop;
	public bool ShowHintPanel;
	public Text HintLabel;
	/// <summary>
	/// Panels[0] is shown during play and on resume, [1] on pause, [2] on failure and [3] on a win;
	/// every switch sets all four.
	/// </summary>
	public GameObject[] Panels;
	public GameObject HintPanel;
	AdmobVNTIS_Interstitial interstitialobj;
	/// <summary>
	/// interstitialCall starts at 1 and becomes 2 after the first ad, so the pause, fail and win
	/// handlers together show at most one ad per scene.
	/// </summary>
	int interstitialCall;
	// Use this for initialization
	void Start () {
		// Scene indexes 1 to 12 set the targets.
		if (Application.loadedLevel == 1)
		{
			TotalEnmyes = 1;
			HintLabel.text = "Caught 1 Thief For Complete the Current Level";
		}

		if (Application.loadedLevel == 2)
		{
			HintLabel.text = "Caught 2 Thief For Complete the Current Level";
			TotalEnmyes=2;
		}

		if (Application.loadedLevel == 3)
		{
			HintLabel.text = "Caught 3 Thief For Complete the Current Level";
			TotalEnmyes=3;
		}

		if (Application.loadedLevel == 4)
		{
			HintLabel.text = "Caught 4 Thief For Complete the Current Level";
			TotalEnmyes=4;
		}

		if (Application.loadedLevel == 5)
		{
			HintLabel.text = "Caught 5 Thief For Complete the Current Level";
			TotalEnmyes=5;
		}
		if (Application.loadedLevel == 6)
		{
			HintLabel.text = "Caught 6 Thief For Complete the Current Level";
			TotalEnmyes=6;
		}

		if (Application.loadedLevel == 7)
		{
			HintLabel.text = "Caught 2 Thief For Complete the Current Level";
			TotalEnmyes=2;
		}

		if (Application.loadedLevel == 8)
		{
			HintLabel.text = "Caught 3 Thief For Complete the Current Level";
			TotalEnmyes=3;
		}

		if (Application.loadedLevel == 9)
		{
			HintLabel.text = "Caught 4 Thief For Complete the Current Level";
			TotalEnmyes=4;
		}

		if (Application.loadedLevel == 10)
		{
			HintLabel.text = "Caught 5 Thief For Complete the Current Level";
			TotalEnmyes=5;
		}

		if (Application.loadedLevel == 11)
		{
			HintLabel.text = "Caught 8 Thief For Complete the Current Level";
			TotalEnmyes=8;
		}

		if (Application.loadedLevel == 12)
		{
			HintLabel.text = "Caught 10 Thief For Complete the Current Level";
			TotalEnmyes=10;
		}
		// Turns the count into text, so 4 becomes "4"; a scene index outside 1 to 12 keeps the
		// inspector values of TotalEnmyes and the hint.
		EnemyesLabel.text = TotalEnmyes + string.Empty;
		palyerhealth = 10f;
		LevelFailed = false;
		LevelComplete = false;
		// Time.timeScale is global and outlives a scene load, so this undoes a freeze carried over
		// from the last scene, since NextButton loads without resetting it.
		Time.timeScale = 1;
		// While this is 1, the failure branch plays the die clip once; either camera function also
		// sets it to 2, after which the clip never plays.
		Dianimationplayonce = 1;
		HealthBarStop = false;
		// The orbit camera stays off until a fail or win turns it on and turns the follow camera
		// off.
		LionMainCamera.GetComponent<CAMRotateArroundLion> ().enabled = false;
        ShowHintPanel = true;

        Panels [0].SetActive (true);
		Panels [1].SetActive (false);
		Panels [2].SetActive (false);
		Panels [3].SetActive (false);
			if (GameObject.Find ("AdmobVNTISInterstitialObject") != null) {
				interstitialobj = GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial> ();

			}
			interstitialCall = 1;


	}

	// Update is called once per frame
	void Update () {
		// Drain per second differs by scene: at 0.3 on level 1, full health lasts about 10 / 0.3 ≈
		// 33 s, while 0.01 on level 6 lasts about 1000 s. Scenes 11 and 12 have no drain here, and
		// because deltaTime is scaled, a frozen game loses no health.
		if (Application.loadedLevel == 1 && HealthBarStop == false) 
		{
			palyerhealth -= Time.deltaTime * 0.3f;
			
		}

		if (Application.loadedLevel == 2)
		{
			palyerhealth -= Time.deltaTime * 0.07f;
		}

		if (Application.loadedLevel == 3)
		{
			palyerhealth -= Time.deltaTime * 0.06f;
		}

		if (Application.loadedLevel == 4)
		{
			palyerhealth -= Time.deltaTime * 0.04f;
		}

		if (Application.loadedLevel == 5)
		{
			palyerhealth -= Time.deltaTime * 0.02f;
		}

		if (Application.loadedLevel == 6)
		{
			palyerhealth -= Time.deltaTime * 0.01f;
		}

		if (Application.loadedLevel == 7)
		{
			palyerhealth -= Time.deltaTime * 0.1f;
		}

		if (Application.loadedLevel == 8)
		{
			palyerhealth -= Time.deltaTime * 0.09f;
		}

		if (Application.loadedLevel == 9)
		{
			palyerhealth -= Time.deltaTime * 0.07f;
			
		}

		if (Application.loadedLevel == 10)
		{
			palyerhealth -= Time.deltaTime * 0.05f;
		}
		

		// Health 10 fills the bar and 5 gives 0.5; Image clamps fillAmount to the range 0 to 1, so
		// negative health shows an empty bar.
		playerBloodbar.fillAmount = palyerhealth / 10f;

		if (palyerhealth < 0) 
		{
			
			// This runs every frame while health is below 0, starting a new coroutine each time;
			// the interstitialCall flag keeps the ad to one.
			StartCoroutine (waitForLevelFailed());
			if(Dianimationplayonce == 1)
			{
				Dino.GetComponent<Animation> ().Play (die.name);
				Dianimationplayonce = 2;
			}
			LeftJoyStick.SetActive(false);

		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = true;
		LionMainCamera.GetComponent<CamFollowLion>().enabled = false;
			LevelFailed = true;
			
		}
		
		// Calls the bite camera on every frame that LevelComplete holds, and each call starts a 3
		// s coroutine that clears the flag; the win branches below set it again while their
		// condition holds.
		if (LevelComplete)
		{
			CamerarotateBiteFunction();

		}

		// Each win branch fires on every frame its condition holds, starting a new success
		// coroutine each time; the scene's PP key is only ever raised, so replays keep the stored
		// value.
		if (Application.loadedLevel == 1 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			HealthBarStop = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPOne") < 1) {
				PlayerPrefs.SetInt ("PPOne", 1);
			}
		}

		if (Application.loadedLevel == 2 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPTwo") < 2) 
			{
				PlayerPrefs.SetInt ("PPTwo",2);
			}
		}

		if (Application.loadedLevel == 3 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPThree") < 3) 
			{
				PlayerPrefs.SetInt ("PPThree",3);
			}
		}
		if (Application.loadedLevel == 4 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPFour") < 4) 
			{
				PlayerPrefs.SetInt ("PPFour",4);
			}
		}

		if (Application.loadedLevel == 5 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPFive") < 5) 
			{
				PlayerPrefs.SetInt ("PPFive",5);
			}
		}

		if (Application.loadedLevel == 6 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPSix") < 6) 
			{
				PlayerPrefs.SetInt ("PPSix",6);
			}
		}

		if (Application.loadedLevel == 7 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPSeven") < 7) 
			{
				PlayerPrefs.SetInt ("PPSeven",7);
			}
		}

		if (Application.loadedLevel == 8 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPEight") < 8) 
			{
				PlayerPrefs.SetInt ("PPEight",8);
			}
		}

		if (Application.loadedLevel == 9 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPNine") < 9) 
			{   
				PlayerPrefs.SetInt ("PPNine",9);
			}
		}

		if (Application.loadedLevel == 10 && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			// Level 10 waits 3 s instead of 5, and its coroutine shows the win panel without an ad
			// and without hiding the joystick.
			StartCoroutine (waitForLevelTenSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
			if (PlayerPrefs.GetInt ("PPTen") < 10) 
			{
				PlayerPrefs.SetInt ("PPTen",10);
			}
		}

		// Scenes 11 and 12 win the same way but store no PP key.
		if ((Application.loadedLevel == 11 || Application.loadedLevel == 12) && TotalEnmyes <= 0 && palyerhealth > 0) 
		{
			StartCoroutine (waitForLevelSuccessfull());
			LevelComplete = true;
			EnemyesLabel.text = TotalEnmyes + "0";
		}

		    // The hint panel starts shown, and a 4 s coroutine is started each frame until the
		    // first one ends and clears ShowHintPanel.
		    if (ShowHintPanel)
		    {
		    HintPanel.SetActive (true);
		    StartCoroutine (waitforHintPanelShow ());
		}
		    

	}





	/// <summary>
	/// Turns the orbit camera on, locks both joystick axes and hides the joystick; after 3 s
	/// waitForcameraRotateEnd turns the orbit camera off and clears both outcome flags.
	/// </summary>
	public void CamerarotateFunction()
	{

		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = true;
		LionMainCamera.GetComponent<CamFollowLion>().enabled = false;
		LeftJoyStick.GetComponent<ETCJoystick>().axisY.enable = false;
		LeftJoyStick.GetComponent<ETCJoystick>().axisX.enable = false;

		if(Dianimationplayonce == 1)
		{
			Dianimationplayonce = 2;
		}

		LeftJoyStick.SetActive(false);
		StartCoroutine (waitForcameraRotateEnd());

	}

	/// <summary>
	/// Does the same steps as CamerarotateFunction, and Update calls this one on each frame of a
	/// win.
	/// </summary>
	public void CamerarotateBiteFunction()
	{

		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = true;
		LionMainCamera.GetComponent<CamFollowLion>().enabled = false;
		LeftJoyStick.GetComponent<ETCJoystick>().axisY.enable = false;
		LeftJoyStick.GetComponent<ETCJoystick>().axisX.enable = false;
		
		if(Dianimationplayonce == 1)
		{
			Dianimationplayonce = 2;
		}
		
		LeftJoyStick.SetActive(false);
		StartCoroutine (waitForcameraRotateEnd());
		
	}

	/// <summary>
	/// The wait counts scaled time, so a freeze before it ends leaves the orbit camera on.
	/// </summary>
	IEnumerator waitForcameraRotateEnd()
	{
		yield return new WaitForSeconds(3f);
		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = false;
		LevelFailed = false;
		LevelComplete = false;
	}
	/// <summary>
	/// Runs 3 s after health drops below 0, then shows Panels[2], plus the ad if none has been
	/// shown yet.
	/// </summary>
	IEnumerator waitForLevelFailed()
	{
		yield return new WaitForSeconds(3f);
		Time.timeScale = 0;
		Panels [0].SetActive (false);
		Panels [1].SetActive (false);
		Panels [2].SetActive (true);
		Panels [3].SetActive (false);
		if (interstitialCall == 1 && interstitialobj != null) {
			interstitialobj.showInterstitial ();
			interstitialCall = 2;
		}
	}

	/// <summary>
	/// Waits 5 s so the orbit camera plays before the win panel, then freezes time and hides the
	/// joystick.
	/// </summary>
	IEnumerator waitForLevelSuccessfull()
	{
		yield return new WaitForSeconds(5f);
		Time.timeScale = 0;
		Panels [0].SetActive (false);
		Panels [1].SetActive (false);
		Panels [2].SetActive (false);
		Panels [3].SetActive (true);
		LeftJoyStick.SetActive(false);
		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = true;
		LionMainCamera.GetComponent<CamFollowLion>().enabled = false;
			if (interstitialCall == 1 && interstitialobj != null) {
				interstitialobj.showInterstitial ();
				interstitialCall = 2;
			}
		
	}

	IEnumerator waitForLevelTenSuccessfull()
	{
		yield return new WaitForSeconds(3f);
		Time.timeScale = 0;
		Panels [0].SetActive (false);
		Panels [1].SetActive (false);
		Panels [2].SetActive (false);
		Panels [3].SetActive (true);
		LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled = true;
		LionMainCamera.GetComponent<CamFollowLion>().enabled = false;
	}

	/// <summary>
	/// Called once per catch from outside this class: at 3, a catch makes the label "2", and at 0
	/// the next Update meets the win condition, which also holds below 0 because the check is &lt;=
	/// 0.
	/// </summary>
	public void EnemyDeadDecrement()
	{
		TotalEnmyes--;
		EnemyesLabel.text = TotalEnmyes + string.Empty;
		
	}


	/// <summary>
	/// Freezing time also holds every pending WaitForSeconds, so fail and win panels wait too; an
	/// ad shown on pause uses up the flag, so later fail or win panels show none.
	/// </summary>
	public void PauseButton()
	{
		Time.timeScale = 0;
		LeftJoyStick.SetActive(false);
		
		Panels [0].SetActive (false);
		Panels [1].SetActive (true);
		Panels [2].SetActive (false);
		Panels [3].SetActive (false);
			if (interstitialCall == 1 && interstitialobj != null) {
				interstitialobj.showInterstitial ();
			interstitialCall = 2;
		}
	}

	public void ResumeButton()
	{
		Time.timeScale = 1;
		LeftJoyStick.SetActive(true);
		
		Panels [0].SetActive (true);
		Panels [1].SetActive (false);
		Panels [2].SetActive (false);
		Panels [3].SetActive (false);
	}

	IEnumerator waitforHintPanelShow()
	{
        yield return new WaitForSeconds(4f);
        HintPanel.SetActive (false);
	    ShowHintPanel = false;
	}


	public void MainmenuButton()
	{
		Application.LoadLevel (0);
		
	}
	/// <summary>
	/// Resets time first because timeScale carries over into the reloaded scene.
	/// </summary>
	public void RestartButton()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		
	}	
	
	/// <summary>
	/// Loads the next build index, so 4 goes to 5, and that scene's Start sets up its targets.
	/// </summary>
	public void NextButton()
	{
		Application.LoadLevel (Application.loadedLevel+1);
		
	}



	public void RateButton()
	{
		Application.OpenURL(string.Empty);
	}
	
}
