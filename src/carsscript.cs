/*
 * Handles collisions and trigger entries reported to this object during a stage. A collision
 * tagged "crash" fails the stage, and a "Player" contact freezes the car whose Rigidbody is gcarrb
 * for a moment. Activator triggers reveal ranges of parkplaces, and triggers p1 to p3 reveal
 * ranges of carsets. Triggers p1 to p4, when awae_menu.CheckStage matches one of their stages,
 * record that stage as cleared in PlayerPrefs and show the success panel after 2 seconds. The menu
 * reads those keys to unlock the next stage, so the key names and values written here must stay in
 * step with awae_menu.
 */
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;




public class carsscript : MonoBehaviour {

	public GameObject gamepanel;
	public GameObject Failedpanel;
	public GameObject successpanel;
	public Rigidbody gcarrb;
	/// <summary>
	/// The four activator tags enable indices 0–14, 15–25, 26–33 and 34–38, so the array needs at
	/// least 39 entries.
	/// </summary>
	public GameObject[] parkplaces;
	/// <summary>
	/// p1, p2 and p3 enable indices 0–10, 11–18 and 19–23, so the array needs at least 24 entries.
	/// p4 enables none.
	/// </summary>
	public GameObject[] carsets;
	public GameObject xtracam;
	/// <summary>
	/// Public static: set to 0 in Start, to 1 by any activator or toassign trigger, and to 2 by any
	/// p1 to p4 trigger.
	/// </summary>
	public static int trig;
	/// <summary>
	/// Counts "Player" contacts since the last reset and decides when xtracam is switched on.
	/// </summary>
	private int counter;
	 
	void Start () {
		counter = 0;
		trig = 0;
		// Each ad SDK is set up here, and AppLovin and Heyzap are asked to preload, so the
		// readiness checks in the crash and success paths can find an ad later in the stage.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZVideoAd.fetch ();
		Heyzap.HZInterstitialAd.fetch();
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		Admob.Instance().initAdmob("YOUR_ADMOB_MENU_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");

	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A "crash" hit freezes the car and swaps the game UI for the failure panel. Ads are tried in
	/// a fixed order and at most one is shown. Once a stage's spot is reached (game UI off and no
	/// failure panel) the stage is done, and a crash no longer fails it.
	/// </summary>
	void OnCollisionEnter (Collision collision){
		if (collision.gameObject.tag == "crash" && (gamepanel.activeSelf || Failedpanel.activeSelf)) 
		{
			// Making the Rigidbody kinematic stops physics from moving the car while the failure
			// panel is up.
			gcarrb.isKinematic = true;
			gamepanel.SetActive (false);
			// The top banner named "defaultBanner" is replaced by a 280 by 132 native ad at the
			// top right. The success paths do the same.
			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
			Failedpanel.SetActive (true);

			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (AppLovin.IsPreloadedInterstitialVideo()) {
				AppLovin.ShowInterstitial ();
				// A new AppLovin interstitial is requested right after one is shown, so the next
				// failure or success can use it.
				AppLovin.PreloadInterstitial ();
			} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
				Heyzap.HZInterstitialAd.show ();
			} else if (Heyzap.HZVideoAd.isAvailable ()) {
				Heyzap.HZVideoAd.show ();
			}
		}

		if (collision.gameObject.tag == "Player") {
			counter++;
			// The car is frozen for 0.05 s on each "Player" hit so it does not keep pushing
			// through. playerstopper releases it, unless a crash has failed the stage.
			gcarrb.isKinematic = true;
			StartCoroutine (playerstopper ());
			// Trace: after a p trigger, counter is 0, so the next contact makes it 1 and turns
			// xtracam on. An activator sets counter to 1 and turns xtracam off, so the next
			// contact makes it 2 and the camera stays off.
			if (counter == 1) {
				xtracam.SetActive (true);
			}


		}



	}

	/// <summary>
	/// Runs 0.05 s after a "Player" contact. If a crash has opened the failure panel in the
	/// meantime, the car stays kinematic.
	/// </summary>
	IEnumerator playerstopper()
	{
		yield return new WaitForSeconds (0.05f);
		if (!Failedpanel.activeSelf) {
			gcarrb.isKinematic = false;
		}
	}

	/// <summary>
	/// Because this handler returns IEnumerator, Unity runs it as a coroutine, so the 2 s waits
	/// below delay only the success panel and do not hold up the frame. Each tag is tested with its
	/// own if.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Activator") 
		{
			// All four activator blocks do the same work for different parkplaces ranges. Setting
			// counter to 1 means the next "Player" contact will not turn xtracam back on.
			counter = 1;
			CP_col_player.trafficstopper = 0;
			for (int a = 0; a <= 14; a++) {
				parkplaces [a].SetActive (true);
			}
			trig = 1;
			xtracam.SetActive (false);
		}

		if (col.gameObject.tag == "activator2") {
			counter = 1;
			CP_col_player.trafficstopper = 0;
			trig = 1;
			for (int a = 15; a <= 25; a++) {
				parkplaces [a].SetActive (true);
			}
			xtracam.SetActive (false);
		}

		if (col.gameObject.tag == "activator3") {
			counter = 1;
			trig = 1;
			CP_col_player.trafficstopper = 0;
			for (int a = 26; a <= 33; a++) {
				parkplaces [a].SetActive (true);
			}
			xtracam.SetActive (false);
		}

		if (col.gameObject.tag == "activator4") {
			counter = 1;
			trig = 1;
			CP_col_player.trafficstopper = 0;
			for (int a = 34; a <= 38; a++) {
				parkplaces [a].SetActive (true);
			}
			xtracam.SetActive (false);
		}

		if (col.gameObject.tag == "toassign")

		{
			// Sets trig to 1 without revealing parking places or changing counter.
			trig = 1;
		}

		//for level 1

		if (col.gameObject.tag == "p1") {
			// Each p tag ends a group of stages: p1 covers CheckStage 0–3, p2 covers 4–6, p3
			// covers 7–9 and p4 covers 10–14. The car sets are revealed whichever stage is
			// selected, but progress is written only when CheckStage matches.
			trig = 2;
			counter = 0;
			for (int a = 0; a <= 10; a++) {
				carsets [a].SetActive (true);
			}
			// Trace: Stage1() in the menu sets CheckStage to 0, so reaching p1 writes "Stage1" =
			// 1, and the menu's Update turns that into an open stage 2 button.
			if (awae_menu.CheckStage == 0) {
				PlayerPrefs.SetInt ("Stage1", 1);
				// The game UI is hidden before the 2 s wait, not after it. With the UI off and no
				// failure panel, a crash hit during the delay cannot fail the stage.
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}

			// Each branch writes key "Stage(k+1)" with value k+1 for CheckStage k; here CheckStage
			// 1 becomes "Stage2" = 2.
			if (awae_menu.CheckStage == 1) {
				PlayerPrefs.SetInt ("Stage2", 2);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 2) {
				PlayerPrefs.SetInt ("Stage3", 3);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 3) {
				PlayerPrefs.SetInt ("Stage4", 4);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
		}

		//for level 2

		if (col.gameObject.tag == "p2") {
			// Ends stages 5 to 7 (CheckStage 4–6). For example, CheckStage 5 writes "Stage6" = 6,
			// which opens stage 7 in the menu.
			trig = 2;
			counter = 0;
			for (int a = 11; a <= 18; a++) {
				carsets [a].SetActive (true);
			}
			if (awae_menu.CheckStage == 4) {
				PlayerPrefs.SetInt ("Stage5", 5);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 5) {
				PlayerPrefs.SetInt ("Stage6", 6);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 6) {
				PlayerPrefs.SetInt ("Stage7", 7);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
		}

		//for level 3

		if (col.gameObject.tag == "p3") {
			// Ends stages 8 to 10 (CheckStage 7–9).
			trig = 2;
			counter = 0;
			for (int a = 19; a <= 23; a++) {
				carsets [a].SetActive (true);
			}
			if (awae_menu.CheckStage == 7) {
				PlayerPrefs.SetInt ("Stage8", 8);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 8) {
				PlayerPrefs.SetInt ("Stage9", 9);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 9) {
				PlayerPrefs.SetInt ("Stage10", 10);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
		}
		// for level 4

		if (col.gameObject.tag == "p4") {
			// p4 reveals no car sets. It ends stages 11 to 15 (CheckStage 10–14).
			trig = 2;
			counter = 0;

			if (awae_menu.CheckStage == 10) {
				PlayerPrefs.SetInt ("Stage11", 11);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);
			}
			if (awae_menu.CheckStage == 11) {
				PlayerPrefs.SetInt ("Stage12", 12);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 12) {
				PlayerPrefs.SetInt ("Stage13", 13);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			if (awae_menu.CheckStage == 13) {
				PlayerPrefs.SetInt ("Stage14", 14);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}
			// Last stage: CheckStage 14 writes "Stage15" = 15.
			if (awae_menu.CheckStage == 14) {
				PlayerPrefs.SetInt ("Stage15", 15);
				gamepanel.SetActive (false);
				yield return new WaitForSeconds (2f);
				Admob.Instance().removeBanner("defaultBanner");
				Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
				successpanel.SetActive (true);

				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else if (AppLovin.IsPreloadedInterstitialVideo()) {
					AppLovin.ShowInterstitial ();
					AppLovin.PreloadInterstitial ();
				} else if (Heyzap.HZInterstitialAd.isAvailable ()) {
					Heyzap.HZInterstitialAd.show ();
				} else if (Heyzap.HZVideoAd.isAvailable ()) {
					Heyzap.HZVideoAd.show ();
				}
			}

		}
	}

	/// <summary>
	/// Leaving any of the four activator zones sets CP_col_player.trafficstopper to 0 again, as
	/// entering one does.
	/// </summary>
	void OnTriggerExit (Collider col){
		if (col.gameObject.tag == "Activator" || col.gameObject.tag == "activator2" || col.gameObject.tag == "activator3" || col.gameObject.tag == "activator4") 
		{
			CP_col_player.trafficstopper = 0;
		}

	}

	/// <summary>
	/// Switches to the failure panel 0.2 s after hiding the game UI, and replaces the banner as the
	/// crash path does, but it does not freeze the car or try a full-screen ad.
	/// </summary>
	IEnumerator csfailed(){

		gamepanel.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		Admob.Instance().removeBanner("defaultBanner");
		Admob.Instance().showNativeBannerRelative(new AdSize(280, 132),AdPosition.TOP_RIGHT, 0 , "YOUR_ADMOB_NATIVE_ID", "Native2");
		Failedpanel.SetActive (true);
	}
}
