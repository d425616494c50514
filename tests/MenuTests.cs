using UnityEngine;
using Xunit;

public class MenuTests : HostTest {

	[Fact]
	public void StageOpensOnlyAfterThePreviousOneIsSaved ()
	{
		Host.Load ("0");
		awae_menu.CheckStage = 7;
		Host.menu.Stage2 ();
		Assert.Equal (7, awae_menu.CheckStage);
		Assert.Null (Application.levelRequested);

		PlayerPrefs.SetInt ("Stage1", 1);
		Host.menu.Stage2 ();
		Assert.Equal (1, awae_menu.CheckStage);
		Assert.Equal ("Scene 1", Application.levelRequested);
	}
}
