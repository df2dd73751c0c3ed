using UnityEngine;

/// <summary>
/// Holds walk and idle settings in the inspector; Start and Update do nothing.
/// </summary>
public class GoatSimpleAI : MonoBehaviour {

	public int Min;
	public int Max;
	public int WalkSpeed;
	public int Thinking;
	public string IdleAnim = "Idle";
	public string WalkAnim = "Walking";
	public float GravityMult = 1;
	public float Slip = 10;
	float fallvelocity;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
