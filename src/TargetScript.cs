using UnityEngine;

/// <summary>
/// A thief: when the lion enters its trigger it is caught, counted by the level's GamePlay and
/// taken out of the level.
/// </summary>
public class TargetScript : MonoBehaviour {
	/// <summary>
	/// Static, set on a catch; LionControl bites once it is set, and clears it.
	/// </summary>
	public static bool CaughtEnemy;

	void OnTriggerEnter (Collider other) {
		if (other.GetComponent<LionControl> () != null)
		{
			CaughtEnemy = true;
			FindObjectOfType<GamePlay> ().EnemyDeadDecrement ();
			gameObject.SetActive (false);
		}
	}
}
