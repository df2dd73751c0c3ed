// Stands in for the shooter kit's damage component: only the count of dinosaurs killed is used.
using UnityEngine;

public class DamageManager : MonoBehaviour
{
	/// <summary>The dinosaurs killed so far.</summary>
	public static int kills;
}
