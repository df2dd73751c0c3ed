using UnityEngine;

/// <summary>
/// Keeps the camera at the offset from the lion that it starts with.
/// </summary>
public class CamFollowLion : MonoBehaviour {
	public GameObject Lion;
	Vector3 offset;
	// Use this for initialization
	void Start () {
		offset = transform.position - Lion.transform.position;
	}

	// Update is called once per frame
	void Update () {
		transform.position = Lion.transform.position + offset;
	}
}
