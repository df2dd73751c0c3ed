// The host's part, for a run here: builds a level's scene in code as the scene would hold it, runs
// its frames on the engine stand-in and takes typed commands for the clicks and events that a
// player and the engine would give.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	public static void Main(string[] args)
	{
		int number = 0;
		// The first word picks the upper bound, 10 for dino and 12 for lion. Any other word gives
		// a bound of 0, so every number fails and only the usage line prints.
		if (args.Length != 2 || !int.TryParse(args[1], out number) || number < 1 || number > (args[0] == "dino" ? 10 : args[0] == "lion" ? 12 : 0))
		{
			Console.WriteLine("Usage: dino LEVEL (1 to 10) | lion SCENE (1 to 12)");
			return;
		}
		if (args[0] == "dino")
			StartDino(number);
		else
			StartLion(number);
		Console.WriteLine(Screen());
		// Reads until input ends or a quit line comes. A refused command prints its refusal line
		// instead of the screen.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
			Console.WriteLine(Command(line.Trim()) ?? Screen());
	}

	/// <summary>Sets the level as the main menu would, and loads the dinosaur level.</summary>
	public static void StartDino(int level)
	{
		// DinoScene reads this key to size the dinosaur count, so it must be set before the load.
		PlayerPrefs.SetInt("level", level);
		// Index 0 is an empty main menu, which puts the dinosaur level at build index 1, the index
		// loaded below.
		SceneManager.SetBuildOrder(("MainMenu", () => { }), ("Dinosaurs", DinoScene));
		Application.LoadLevel(1);
		// A load takes effect at the end of a frame, so one frame runs before the scene can be
		// read.
		SceneManager.RunFrame();
	}

	static void DinoScene()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		// Every public GameObject or Text field gets its own object named after the field, so none
		// of the manager's scene references is left null.
		foreach (FieldInfo field in typeof(GameManager).GetFields())
			if (field.FieldType == typeof(GameObject))
				field.SetValue(manager, new GameObject(field.Name));
			else if (field.FieldType == typeof(Text))
				field.SetValue(manager, new GameObject(field.Name).AddComponent<Text>());
		// These two start hidden, so tests can see the game show them.
		manager.gunInfoImage.SetActive(false);
		manager.lvelcompletedpnl.SetActive(false);
		manager.LevelMangerObj.AddComponent<LevelManager>();
		new GameObject("AS_ActionCamera").AddComponent<AS_ActionCamera>();
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		// The bound is inclusive, so a level gets one dinosaur more than its number: level 4 has
		// 5.
		for (int dinosaur = 0; dinosaur <= PlayerPrefs.GetInt("level"); dinosaur++)
			new GameObject("Dinosaur") { tag = "Enemy" }.AddComponent<DamageManager>();
		for (int goat = 0; goat < 5; goat++)
			new GameObject("Goat") { tag = "Goats" }.AddComponent<GoatSimpleAI>();
	}

	/// <summary>Loads the lion level's build index SCENE; index 0 is the main menu.</summary>
	public static void StartLion(int scene)
	{
		// Index 0 is the menu and 1 to 12 each build the same lion scene, so a scene number is its
		// build index. The cast gives the conditional a tuple type that the first branch's lambda
		// converts to.
		SceneManager.SetBuildOrder(Enumerable.Range(0, 13).Select(index => index == 0 ? ("MainMenu", () => { }) : ("Lion " + index, (Action)LionScene)).ToArray());
		Application.LoadLevel(scene);
		SceneManager.RunFrame();
	}

	static void LionScene()
	{
		GamePlay level = new GameObject("GamePlay").AddComponent<GamePlay>();
		// The lion is the level's Dino: the die clip plays on it.
		level.Dino = new GameObject("Lion");
		// The Animation lets the screen and tests see which clip plays. The Collider is what a
		// catch hands to a thief.
		level.Dino.AddComponent<Animation>();
		level.Dino.AddComponent<Collider>();
		level.die = new AnimationClip { name = "die" };
		LionControl lion = level.Dino.AddComponent<LionControl>();
		lion.idle = new AnimationClip { name = "idle" };
		lion.walk = new AnimationClip { name = "walk" };
		lion.run = new AnimationClip { name = "run" };
		lion.bite = new AnimationClip { name = "bite" };
		// The level and the lion hold the same joystick object.
		level.LeftJoyStick = lion.JoyStick = new GameObject("LeftJoyStick");
		level.LeftJoyStick.AddComponent<ETCJoystick>();
		level.LionMainCamera = new GameObject("LionMainCamera");
		// The camera starts 6 behind the lion at the origin. The orbit test checks that distance.
		level.LionMainCamera.transform.position = new Vector3(0, 3, -6);
		level.LionMainCamera.AddComponent<CamFollowLion>().Lion = level.Dino;
		level.LionMainCamera.AddComponent<CAMRotateArroundLion>().Lion = level.Dino;
		level.playerBloodbar = new GameObject("playerBloodbar").AddComponent<Image>();
		level.EnemyesLabel = new GameObject("EnemyesLabel").AddComponent<Text>();
		level.HintLabel = new GameObject("HintLabel").AddComponent<Text>();
		// Order matters: tests read index 0 as gameplay, 1 as pause, 2 as failed and 3 as
		// complete.
		level.Panels = new[] { "GameplayPanel", "PausePanel", "FailedPanel", "CompletePanel" }.Select(name => new GameObject(name)).ToArray();
		level.HintPanel = new GameObject("HintPanel");
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		// Ten thieves, as many as scene 12 needs.
		for (int thief = 0; thief < 10; thief++)
			new GameObject("Thief").AddComponent<TargetScript>();
	}

	/// <summary>Carries out one typed command; returns the line that refuses it, or null.</summary>
	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// An argument is taken only when there are exactly two words. Anything else leaves it
		// null.
		string verb = words.FirstOrDefault(), argument = words.Length == 2 ? words[1] : null;
		// The invariant culture makes "0.1" parse the same in every locale. A negative or
		// unreadable time is refused.
		if (verb == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
		{
			// Seconds round to the nearest whole frame count, so a wait under half a step runs no
			// frame.
			for (int frame = 0; frame < Math.Round(seconds / SceneManager.step); frame++)
				SceneManager.RunFrame();
		}
		else if (verb == "click" && argument != null)
		{
			MethodInfo button = null;
			// The lambda stores each looked-up method in button, so when FirstOrDefault stops,
			// button holds the match for target. Only a public parameterless method declared on
			// the behaviour's own type counts. When several behaviours declare it, the first found
			// wins.
			MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(behaviour => (button = behaviour.GetType().GetMethod(argument,
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null)) != null);
			if (target == null)
				return "No button in this scene calls " + argument;
			button.Invoke(target, null);
			// A scene loaded by the click is there at the end of its frame.
			if (Application.isLoadingLevel)
				SceneManager.RunFrame();
		}
		else if (line == "kill")
		{
			DamageManager dinosaur = Object.FindObjectOfType<DamageManager>();
			if (dinosaur == null)
				return "No dinosaur is left to kill";
			// The kill count goes up before the dinosaur is hidden. A hidden object is no longer
			// found, so each kill takes the next dinosaur.
			DamageManager.kills++;
			dinosaur.gameObject.SetActive(false);
		}
		else if (line == "eat")
		{
			GoatSimpleAI goat = Object.FindObjectOfType<GoatSimpleAI>();
			if (goat == null)
				return "No goat is left to eat";
			// Hiding the goat keeps it from being found again.
			goat.gameObject.SetActive(false);
		}
		else if (line == "catch")
		{
			TargetScript thief = Object.FindObjectOfType<TargetScript>();
			LionControl lion = Object.FindObjectOfType<LionControl>();
			if (thief == null || lion == null)
				return "No thief is left to catch";
			// A catch is played as the lion's collider entering the thief's trigger, so it needs
			// the Collider added in LionScene.
			thief.gameObject.SendMessage("OnTriggerEnter", lion.GetComponent<Collider>());
		}
		else if (line == "sound 0" || line == "sound 1")
			PlayerPrefs.SetInt("Sound", int.Parse(argument));
		else
			return "Unknown command: " + line;
		return null;
	}

	/// <summary>A line for each active object, with its Text, then the state line.</summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		// One line per active object, with its text when it has a Text.
		foreach (Transform shown in Object.FindObjectsOfType<Transform>())
		{
			Text text = shown.GetComponent<Text>();
			screen.AppendLine(shown.gameObject.name + (text == null ? "" : ": " + text.text));
		}
		// Only lion scenes have a GamePlay, so the health, joystick, clip and camera lines show
		// only there.
		GamePlay level = Object.FindObjectOfType<GamePlay>();
		if (level != null)
		{
			ETCJoystick joystick = level.LeftJoyStick.GetComponent<ETCJoystick>();
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "health {0:F2}, blood bar {1:F2}, joystick X {2} speed {3}, Y {4} speed {5}",
				GamePlay.palyerhealth, level.playerBloodbar.fillAmount, joystick.axisX.enable ? "on" : "locked", joystick.axisX.speed, joystick.axisY.enable ? "on" : "locked", joystick.axisY.speed));
			foreach (Animation animation in Object.FindObjectsOfType<Animation>())
				screen.AppendLine(animation.gameObject.name + " plays " + (animation.playing ?? "nothing"));
			// Follow is checked first, so with both camera scripts enabled this reports follows.
			screen.AppendLine("camera " + (level.LionMainCamera.GetComponent<CamFollowLion>().enabled ? "follows" : level.LionMainCamera.GetComponent<CAMRotateArroundLion>().enabled ? "orbits" : "stays")
				+ " at " + level.LionMainCamera.transform.position);
		}
		AdmobVNTIS_Interstitial ads = Object.FindObjectOfType<AdmobVNTIS_Interstitial>();
		return screen + string.Format(CultureInfo.InvariantCulture, "[scene {0}, time scale {1}, audio {2}, ads asked {3}, prefs: {4}]",
			Application.loadedLevel, Time.timeScale, AudioListener.pause ? "paused" : "on", ads == null ? 0 : ads.asked, PlayerPrefs.List());
	}
}
