using UnityEngine;

/// <summary>
/// Orbits the camera round the lion about the up axis.
/// </summary>
public class CAMRotateArroundLion : MonoBehaviour {
	public GameObject Lion;
	/// <summary>
	/// Degrees a second.
	/// </summary>
	public float speed = 30;

	// Update is called once per frame
	void Update () {
		transform.RotateAround (Lion.transform.position, Vector3.up, speed * Time.deltaTime);
	}
}
