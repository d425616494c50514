/*
 * Drives the gameplay scene through Host.Command, as console input would, so each hit, trigger
 * enter or exit and wait goes through carsscript's message handlers and Player's frames. Tests
 * preset the statics carsscript.trig, CP_col_player.trafficstopper and awae_menu.CheckStage, which
 * outlive a load, then check the car's body, its panels, the parkplaces and carsets arrays, and
 * the saved stages.
 */
using UnityEngine;
using Xunit;

public class VehicleTests : HostTest {

	/// <summary>
	/// Checks that exactly the objects from..to of the array are on.
	/// </summary>
	private static void OnExactly (GameObject[] objects, int from, int to)
	{
		// The range is inclusive at both ends, and the object's name is the failure message.
		for (int i = 0; i < objects.Length; i++)
			Assert.True (objects [i].activeSelf == (i >= from && i <= to), objects [i].name);
	}

	/// <summary>
	/// GetInt also gives 0 for a missing key, so this cannot tell a saved 0 from nothing saved.
	/// </summary>
	private static void NothingSaved ()
	{
		for (int stage = 1; stage <= 15; stage++)
			Assert.Equal (0, PlayerPrefs.GetInt ("Stage" + stage));
	}

	[Fact]
	public void ACrashFailsTheStageWithAtMostOneAdInOrder ()
	{
		Host.Load ("Scene 1");
		Said ();
		Host.Command ("hit crash");
		Assert.True (Host.car.gcarrb.isKinematic);
		Assert.False (Host.car.gamepanel.activeSelf);
		Assert.True (Host.car.Failedpanel.activeSelf);
		Assert.Equal (new[] { "Unity Ads: video shown" }, FullScreenAds ());
		// A Player hit after the crash leaves the failed car frozen.
		Host.Command ("hit Player");
		// Wait turns 0.1 s into seven frames of 1/64 s, the ceiling of 6.4.
		Host.Command ("wait 0.1");
		Assert.True (Host.car.gcarrb.isKinematic);

		// Each showing uses its slot up, so crash by crash the order is Unity Ads video, AppLovin
		// interstitial, Heyzap interstitial, Heyzap video, then nothing once all are spent.
		Host.Command ("hit crash");
		Assert.Equal (new[] { "AppLovin: interstitial shown" }, FullScreenAds ());
		// AppLovin preloaded again; use that one up to reach Heyzap.
		Assert.True (AppLovin.IsPreloadedInterstitialVideo ());
		AppLovin.ShowInterstitial ();
		Said ();
		Host.Command ("hit crash");
		Assert.Equal (new[] { "Heyzap: interstitial shown" }, FullScreenAds ());
		Host.Command ("hit crash");
		Assert.Equal (new[] { "Heyzap: video shown" }, FullScreenAds ());
		Host.Command ("hit crash");
		Assert.Empty (FullScreenAds ());
	}

	[Fact]
	public void APlayerHitFreezesTheCarBrieflyAndTheFirstAfterStartButNotAfterAnAreaTurnsOnXtracam ()
	{
		Host.Load ("Scene 1");
		awae_menu.CheckStage = 100;
		Host.Command ("hit Player");
		Assert.True (Host.car.gcarrb.isKinematic);
		Assert.True (Host.car.xtracam.activeSelf);
		// Each 0.03 s wait is two frames: still frozen at 0.03125 s, released by 0.0625 s.
		Host.Command ("wait 0.03");
		Assert.True (Host.car.gcarrb.isKinematic);
		Host.Command ("wait 0.03");
		Assert.False (Host.car.gcarrb.isKinematic);

		Host.Command ("enter Activator");
		Host.Command ("hit Player");
		Assert.False (Host.car.xtracam.activeSelf);
	}

	[Fact]
	public void AreaTriggersTurnOnTheirParkplaces ()
	{
		Host.Load ("Scene 1");
		string[] areas = { "Activator", "activator2", "activator3", "activator4" };
		// Last index turned on, out of 39 places: the four areas open 15, 26, 34 and 39 places.
		int[] lastPlace = { 14, 25, 33, 38 };
		for (int area = 0; area < areas.Length; area++) {
			carsscript.trig = 0;
			CP_col_player.trafficstopper = 5;
			Host.car.xtracam.SetActive (true);
			Host.Command ("enter " + areas [area]);
			OnExactly (Host.car.parkplaces, 0, lastPlace [area]);
			Assert.Equal (1, carsscript.trig);
			Assert.Equal (0, CP_col_player.trafficstopper);
			Assert.False (Host.car.xtracam.activeSelf);

			CP_col_player.trafficstopper = 5;
			Host.Command ("exit " + areas [area]);
			Assert.Equal (0, CP_col_player.trafficstopper);
		}

		carsscript.trig = 0;
		CP_col_player.trafficstopper = 5;
		Host.car.xtracam.SetActive (true);
		// The toassign tag still sets trig to 1 but leaves trafficstopper and xtracam at their
		// preset values.
		Host.Command ("enter toassign");
		Host.Command ("exit toassign");
		Assert.Equal (1, carsscript.trig);
		Assert.Equal (5, CP_col_player.trafficstopper);
		Assert.True (Host.car.xtracam.activeSelf);
	}

	[Fact]
	public void ParkingSpotsTurnOnTheirCarsetsAndXtracamAgainButSaveNothingForAnotherStage ()
	{
		Host.Load ("2");
		string[] spots = { "p1", "p2", "p3", "p4" };
		// Last carset index turned on for each spot, out of 24; p3 and p4 both reach 23.
		int[] lastCarset = { 10, 18, 23, 23 };
		for (int spot = 0; spot < spots.Length; spot++) {
			// Neither CheckStage 4 at p1 nor 100 at the other spots is a stage parked there, and
			// the end checks that nothing was saved and no success panel appeared.
			awae_menu.CheckStage = spot == 0 ? 4 : 100;
			carsscript.trig = 0;
			Host.car.xtracam.SetActive (false);
			Host.Command ("enter " + spots [spot]);
			OnExactly (Host.car.carsets, 0, lastCarset [spot]);
			Assert.Equal (2, carsscript.trig);
			Host.Command ("hit Player");
			Assert.True (Host.car.xtracam.activeSelf);
		}
		Host.Command ("wait 2");
		NothingSaved ();
		Assert.True (Host.car.gamepanel.activeSelf);
		Assert.False (Host.car.successpanel.activeSelf);
	}

	[Fact]
	public void TheStagesSpotSavesAtOnceAndShowsSuccessTwoSecondsLater ()
	{
		for (int stage = 0; stage < 15; stage++) {
			Host.Load ("Scene 1");
			awae_menu.CheckStage = stage;
			Said ();
			// Stages 0 to 3 park at p1, 4 to 6 at p2, 7 to 9 at p3, and 10 to 14 at p4.
			Host.Command ("enter " + (stage < 4 ? "p1" : stage < 7 ? "p2" : stage < 10 ? "p3" : "p4"));
			// The saved value equals the stage's one-based number, the exact value the menu needs
			// to unlock the next stage.
			Assert.Equal (stage + 1, PlayerPrefs.GetInt ("Stage" + (stage + 1)));
			Assert.False (Host.car.gamepanel.activeSelf);
			// 1.9 s runs 122 frames, or 1.90625 s; the later 0.1 s adds 7 frames, reaching
			// 2.015625 s, past the two seconds.
			Host.Command ("wait 1.9");
			// The stage is done: a crash while waiting no longer fails it.
			Host.Command ("hit crash");
			Assert.False (Host.car.Failedpanel.activeSelf);
			Assert.False (Host.car.successpanel.activeSelf);
			Host.Command ("wait 0.1");
			Assert.True (Host.car.successpanel.activeSelf);
			Assert.Equal (stage == 10 ? 0 : 1, FullScreenAds ().Length);
		}
	}

	[Fact]
	public void FinishingAStageUnlocksTheNextInTheMenu ()
	{
		Host.Load ("0");
		// Tapping Stage1 requests "Scene 1", which Command loads after its report. Entering p1
		// saves Stage1 = 1, two seconds reach success, and the menu's first frame unlocks stage 2.
		foreach (string command in new[] { "tap Stage1", "enter p1", "wait 2", "load menu", "wait 0.1" })
			Host.Command (command);
		Assert.True (Host.menu.unlocked2.activeSelf);
		Assert.False (Host.menu.locked2.activeSelf);
		Host.Command ("tap Stage2");
		Assert.Equal (1, awae_menu.CheckStage);
		Assert.NotNull (Host.car);
		// Said holds the output of every command, so this shows that each one was accepted.
		Assert.DoesNotContain ("not understood", Said ());
	}
}
