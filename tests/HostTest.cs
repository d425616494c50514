using System.IO;
using System.Linq;
using admob;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install would, with nothing saved and no banner, and reads what the
/// scripts and the ad services print.
/// </summary>
public abstract class HostTest {

	private StringWriter output = new StringWriter ();

	protected HostTest ()
	{
		System.Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Admob.Instance ().banners.Clear ();
		gamePanelMenu.nxt = 0;
		Time.timeScale = 1;
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Said ()
	{
		string said = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return said;
	}

	/// <summary>
	/// The full-screen ads shown since the last call to Said.
	/// </summary>
	protected string[] FullScreenAds ()
	{
		return Said ().Split ('\n').Where (line => line.EndsWith (" shown") && !line.Contains ("banner")).ToArray ();
	}
}
