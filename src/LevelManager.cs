using UnityEngine;

/// <summary>
/// Receives StratFirst from GameManager's start button and lets the frozen level run.
/// </summary>
public class LevelManager : MonoBehaviour {
	void StratFirst () {
		Time.timeScale = 1;
	}
}
