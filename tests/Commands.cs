using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Commands
{
	/// <summary>Types the commands into the example; each must be taken.</summary>
	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.Null(Host.Command(command));
	}

	public static int Ads => Object.FindObjectOfType<AdmobVNTIS_Interstitial>().asked;
}
