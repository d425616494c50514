/*
 * Checks the menu scene built by Host.Load("0"), calling awae_menu's methods directly or by
 * SendMessage and then reading its buttons' activeSelf, the saved stages, the requested level and
 * the printed output. Statics such as awae_menu.CheckStage and gamePanelMenu.nxt outlive a load,
 * so tests set them by hand.
 */
using System.Linq;
using admob;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest {

	/// <summary>
	/// Reads a public GameObject field by name through reflection, so loops can build names such as
	/// "locked" + stage.
	/// </summary>
	private static GameObject Button (string name)
	{
		return (GameObject)typeof(awae_menu).GetField (name).GetValue (Host.menu);
	}

	/// <summary>
	/// Admob keeps one entry per showing until removeBanner drops every entry of a name, so 1 means
	/// shown once and not taken down.
	/// </summary>
	private static int DefaultBanners ()
	{
		return Admob.Instance ().banners.Count (name => name == "defaultBanner");
	}

	[Fact]
	public void StartResetsTimeShowsTheBannerAndOpensOnTheStagePanelWhenAsked ()
	{
		// Zero first, so the 1 asserted after loading shows Start restored it.
		Time.timeScale = 0;
		Host.Load ("0");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, DefaultBanners ());
		Assert.True (Host.menu.main.activeSelf);

		// With nxt at 1 the reload opens on the stage panel, the banner count falls from 1 to 0,
		// and nxt is back at 0 for the next load.
		gamePanelMenu.nxt = 1;
		Host.Load ("0");
		Assert.Equal (0, DefaultBanners ());
		Assert.True (Host.menu.StagespanelCP.activeSelf);
		Assert.False (Host.menu.main.activeSelf);
		Assert.Equal (0, gamePanelMenu.nxt);
	}

	[Fact]
	public void UpdateUnlocksTheNextStageOnlyOnTheExactSavedValue ()
	{
		Host.Load ("0");
		// Each stage is saved one above its own number, and the next Update still keeps all
		// fourteen later stages locked, so only an exact match unlocks.
		for (int stage = 1; stage <= 14; stage++)
			PlayerPrefs.SetInt ("Stage" + stage, stage + 1);
		Player.Frame (Player.frameTime);
		for (int stage = 2; stage <= 15; stage++) {
			Assert.True (Button ("locked" + stage).activeSelf);
			Assert.False (Button ("unlocked" + stage).activeSelf);
		}

		for (int stage = 1; stage <= 14; stage++)
			PlayerPrefs.SetInt ("Stage" + stage, stage);
		Player.Frame (Player.frameTime);
		for (int stage = 2; stage <= 15; stage++) {
			Assert.False (Button ("locked" + stage).activeSelf);
			Assert.True (Button ("unlocked" + stage).activeSelf);
		}
	}

	[Fact]
	public void PlayAndBackSwapThePanelsWithOneBannerShown ()
	{
		Host.Load ("0");
		Host.menu.play ();
		Assert.False (Host.menu.main.activeSelf);
		Assert.True (Host.menu.StagespanelCP.activeSelf);
		Assert.Equal (1, DefaultBanners ());

		Host.menu.back_from_CPstages ();
		Assert.True (Host.menu.main.activeSelf);
		Assert.False (Host.menu.StagespanelCP.activeSelf);
		Assert.Equal (1, DefaultBanners ());
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheirAddresses ()
	{
		Host.Load ("0");
		Said ();
		Host.menu.more_games ();
		Assert.Equal ("OpenURL https://play.google.com/store/apps/developer?id=ExampleGames\n", Said ());
		Host.menu.rateUs ();
		Assert.Equal ("OpenURL https://play.google.com/store/apps/details?id=com.example.forkliftgame\n", Said ());
	}

	[Fact]
	public void DevShowsTheLineOnTheNinthTapAndClearsItOnTheTwelfth ()
	{
		Host.Load ("0");
		for (int round = 0; round < 2; round++) {
			for (int tap = 1; tap <= 12; tap++) {
				Host.menu.dev ();
				// Round one: taps 1 to 8 leave the label null, 9 to 11 show the developer line,
				// and 12 empties it. Round two starts from that empty label and repeats the
				// pattern, so the count restarts after the twelfth tap.
				string expected = tap < 9 && round == 0 ? null : tap >= 9 && tap < 12 ? "Developer: Alex Sample" : "";
				Assert.Equal (expected, Host.menu.text.text);
			}
		}
	}

	[Fact]
	public void AStageStartsOnlyWhenOpenWithAnAdAndTheLoadingPanel ()
	{
		for (int stage = 1; stage <= 15; stage++) {
			Host.Load ("0");
			Said ();
			// -1 marks the value as unset, so a locked stage visibly leaves it alone.
			awae_menu.CheckStage = -1;
			if (stage > 1) {
				Host.menu.gameObject.SendMessage ("Stage" + stage);
				Assert.Equal (-1, awae_menu.CheckStage);
				Assert.Null (Application.levelRequested);
				Assert.False (Host.menu.loadingpanel.activeSelf);
				Assert.Equal ("", Said ());
				// Stage n opens once Stage n-1 holds exactly n-1; CheckStage is zero-based, so
				// Stage5 sets 4.
				PlayerPrefs.SetInt ("Stage" + (stage - 1), stage - 1);
			}
			Host.menu.gameObject.SendMessage ("Stage" + stage);
			Assert.Equal (stage - 1, awae_menu.CheckStage);
			Assert.Equal ("Scene 1", Application.levelRequested);
			Assert.True (Host.menu.loadingpanel.activeSelf);
			Assert.Equal (new[] { "AdMob: interstitial shown" }, FullScreenAds ());
		}
		// The interstitial is used up, so StartApp's splash stands in.
		Host.menu.Stage15 ();
		Assert.Equal (new[] { "StartApp: splash shown" }, FullScreenAds ());
	}

	[Fact]
	public void FreeModeLoadsLevelTwoWithoutAStage ()
	{
		Host.Load ("0");
		Time.timeScale = 0;
		Host.menu.free_mode ();
		Assert.Equal (100, awae_menu.CheckStage);
		Assert.Equal ("2", Application.levelRequested);
		Assert.Equal (1, Time.timeScale);
	}
}
