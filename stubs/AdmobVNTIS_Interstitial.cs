// Stands in for an ad network's interstitial: it shows no ad; it counts and prints that one was
// asked for.
using System;
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	/// <summary>How many ads this scene's object was asked for.</summary>
	public int asked;

	public void showInterstitial()
	{
		asked++;
		Console.WriteLine("An ad was asked for (" + asked + " in this scene); none is shown.");
	}
}
