using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with nothing saved and reads what the scripts and the ad services print.
/// </summary>
public abstract class HostTest {

	protected StringWriter output = new StringWriter ();

	protected HostTest ()
	{
		System.Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		gamePanelMenu.nxt = 0;
		Time.timeScale = 1;
	}
}
