using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the lion's animations and sets the joystick speed; a catch locks movement for a time.
/// </summary>
public class LionControl : MonoBehaviour {
	public AnimationClip idle;
	public AnimationClip walk;
	public AnimationClip run;
	public AnimationClip bite;
	public GameObject JoyStick;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// A catch is taken once: the flag is cleared, and the last catch's coroutines are stopped so
		// that they cut this bite and lockout short no more.
		if(TargetScript.CaughtEnemy == true)
		{
			TargetScript.CaughtEnemy = false;
			StopAllCoroutines ();
			JoyStick.GetComponent<ETCJoystick>().axisY.enable = false;
			JoyStick.GetComponent<ETCJoystick>().axisX.enable = false;
			gameObject.GetComponent<Animation>().Play (bite.name);
			StartCoroutine (waitforAttackAnimationPlay() );
			StartCoroutine (waitforJoyStickenable() );
		}
	}

	//-------Direction Functons-------

	public void JoyStickMoveUP()
	{
		// Forward movement is 10, backward and left are 5 and right is 4.
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 10;
		gameObject.GetComponent<Animation>().Play (run.name);
	}

	public void JoyStickMoveDown()
	{
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 5;
		gameObject.GetComponent<Animation>().Play (walk.name);
	
	}

	public void JoyStickMoveLeft()
	{
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 5;
		gameObject.GetComponent<Animation>().Play (walk.name);
	}

	public void JoyStickMoveRight()
	{
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 4;
		gameObject.GetComponent<Animation>().Play (walk.name);
	}
	
	public void JoyStickPressedEnd()
	{
		// Only the Y speed is set to zero; the X axis keeps its settings.
		JoyStick.GetComponent<ETCJoystick>().axisY.speed = 0;

		gameObject.GetComponent<Animation>().Play (idle.name);
	}


	//-------action Functons-------

	public void AttackButton()
	{
		gameObject.GetComponent<Animation>().Play (bite.name);
		StartCoroutine (waitforIdleAnimationPlayAfterAttack() );
	}
	IEnumerator waitforIdleAnimationPlayAfterAttack()
	{
		yield return new WaitForSeconds(2f);
		gameObject.GetComponent<Animation>().Play (idle.name);

	}
	IEnumerator waitforAttackAnimationPlay()
	{
		yield return new WaitForSeconds(2f);
		JoyStickPressedEnd();
		TargetScript.CaughtEnemy = false;

	}

	IEnumerator waitforJoyStickenable()
	{
		// Movement comes back 1.5 s after the bite ends, because the bite lasts 2 s and this waits
		// 3.5 s.
		yield return new WaitForSeconds(3.5f);
		JoyStick.GetComponent<ETCJoystick>().axisY.enable = true;
		JoyStick.GetComponent<ETCJoystick>().axisX.enable = true;
		
	}

}
