/*
 * Runs the main menu and stage-select screens. It switches between the main and stage panels and
 * swaps the top AdMob banner when the panel changes. It starts a stage by storing its index in the
 * static CheckStage and then loading the gameplay scene. Stage unlocks come from PlayerPrefs keys
 * that carsscript writes when a stage is cleared, and Update re-reads them every frame to switch
 * each stage's locked and unlocked buttons. Stage2 through Stage15 repeat the same check before
 * loading, so calling one for a stage not yet unlocked does nothing.
 */
using admob;
using UnityEngine;
using UnityEngine.UI;




public class awae_menu : MonoBehaviour {

	public GameObject main;

	/// <summary>
	/// Each lockedN/unlockedN pair is the two states of stage N's button. Update hides lockedN and
	/// shows unlockedN once key "Stage(N-1)" holds N-1. Stage 1 has no pair because Stage1() is
	/// never gated.
	/// </summary>
	public GameObject locked2;
	public GameObject locked3;
	public GameObject locked4;
	public GameObject locked5;
	public GameObject locked6;
	public GameObject locked7;
	public GameObject locked8;
	public GameObject locked9;
	public GameObject locked10;
	public GameObject locked11;
	public GameObject locked12;
	public GameObject locked13;
	public GameObject locked14;
	public GameObject locked15;


	public GameObject unlocked2;
	public GameObject unlocked3;
	public GameObject unlocked4;
	public GameObject unlocked5;
	public GameObject unlocked6;
	public GameObject unlocked7;
	public GameObject unlocked8;
	public GameObject unlocked9;
	public GameObject unlocked10;
	public GameObject unlocked11;
	public GameObject unlocked12;
	public GameObject unlocked13;
	public GameObject unlocked14;
	public GameObject unlocked15;



	public GameObject loadingpanel;
	public GameObject StagespanelCP;


	public static int colortrigger = 0;
	/// <summary>
	/// Zero-based index of the chosen stage, which carsscript reads after the scene loads: Stage2()
	/// stores 1 and Stage15() stores 14. free_mode stores 100, which no success branch in
	/// carsscript tests, so a free-mode run writes no progress.
	/// </summary>
	public static int CheckStage;
	public static int SteeringCheck;
	public static int CpChChk;
	public static int vehiclechk;
	private int counter;
	public Text text;
	void Start ()
	{
		// Time.timeScale survives scene loads, so it is set back to normal speed here, and any
		// slowdown left by the previous scene does not carry into the menu.
		Time.timeScale = 1;

		Admob.Instance().initAdmob("YOUR_ADMOB_MENU_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");

		Admob.Instance ().showBannerRelative (AdSize.SmartBanner, AdPosition.TOP_CENTER, 0, "defaultBanner");
		// When gamePanelMenu.nxt is 1, the menu opens on stage select instead of the main panel.
		// Clearing the flag makes the next menu load show the main panel again.
		if (gamePanelMenu.nxt == 1) {
			Admob.Instance ().removeBanner ("defaultBanner");
			StagespanelCP.SetActive (true);
			main.SetActive (false);
			gamePanelMenu.nxt = 0;
		}

	}





	void Update () 
	{
		// Polls saved progress every frame. Key "StageN" holds N once stage N is cleared, and that
		// opens stage N+1; for example "Stage4" = 4 shows unlocked5. GetInt returns 0 for a
		// missing key, so on a fresh install only stage 1 is open. Nothing here locks a button
		// again.
		if(PlayerPrefs.GetInt("Stage1") == 1)
		{
			locked2.SetActive(false);
			unlocked2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage2") == 2)
		{
			locked3.SetActive (false);
			unlocked3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage3") == 3)
		{
			locked4.SetActive (false);
			unlocked4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage4") == 4)
		{
			locked5.SetActive (false);
			unlocked5.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Stage5") == 5)
		{
			locked6.SetActive (false);
			unlocked6.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage6") == 6)
		{
			locked7.SetActive (false);
			unlocked7.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage7") == 7)
		{
			locked8.SetActive (false);
			unlocked8.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage8") == 8)
		{
			locked9.SetActive (false);
			unlocked9.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage9") == 9)
		{
			locked10.SetActive (false);
			unlocked10.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage10") == 10)
		{
			locked11.SetActive (false);
			unlocked11.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage11") == 11)
		{
			locked12.SetActive (false);
			unlocked12.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage12") == 12)
		{
			locked13.SetActive (false);
			unlocked13.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage13") == 13)
		{
			locked14.SetActive (false);
			unlocked14.SetActive(true);
		}
		if(PlayerPrefs.GetInt("Stage14") == 14)
		{
			locked15.SetActive (false);
			unlocked15.SetActive(true);
		}

	}

	public void play()
	{
		// The banner is removed before AdMob is initialised again with the stage-select ids, so
		// the same "defaultBanner" name can be shown again. back_from_CPstages does the reverse.
		Admob.Instance().removeBanner("defaultBanner");
		Admob.Instance().initAdmob("YOUR_ADMOB_STAGES_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		Admob.Instance().showBannerRelative (AdSize.SmartBanner, AdPosition.TOP_CENTER, 0 , "defaultBanner");
		main.SetActive(false);
		StagespanelCP.SetActive (true);
	}
	public void more_games()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleGames");
	}
	public void rateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.forkliftgame");
	}

	public void back_from_CPstages ()

	{
		Admob.Instance().removeBanner("defaultBanner");
		Admob.Instance().initAdmob("YOUR_ADMOB_MENU_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		Admob.Instance().showBannerRelative (AdSize.SmartBanner, AdPosition.TOP_CENTER, 0 , "defaultBanner");
		StagespanelCP.SetActive (false);
		main.SetActive (true);

	}

	public void dev()
	{
		counter++;
		// The 9th tap writes a credit line into text, and the 12th clears it and resets counter,
		// so the same happens again on taps 21 and 24.
		if(counter == 9)
		{
			text.text = "Developer: Alex Sample";

		}

		if(counter == 12)
		{
			text.text = string.Empty;
			counter = 0;
		}
	}

	public void Stage1()
	{

			// Stage 1 is the only stage that loads without a PlayerPrefs check.
			CheckStage = 0;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");

	}

	public void Stage2()
	{
		// Stage N+1 loads only when key "StageN" equals N, the value carsscript writes when stage
		// N is cleared. Any other value, including the 0 returned for a missing key, makes the
		// call do nothing.
		if (PlayerPrefs.GetInt ("Stage1") == 1) {
			CheckStage = 1;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}

	public void Stage3()
	{
		if (PlayerPrefs.GetInt ("Stage2") == 2) {
			CheckStage = 2;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		
		}
	}

	public void Stage4()
	{
		if (PlayerPrefs.GetInt ("Stage3") == 3) {
			CheckStage = 3;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}

	public void Stage5()
	{
		if (PlayerPrefs.GetInt ("Stage4") == 4) {
			CheckStage = 4;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}

	public void Stage6()
	{
		if (PlayerPrefs.GetInt ("Stage5") == 5) {
			CheckStage = 5;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}

	public void Stage7()
	{
		if (PlayerPrefs.GetInt ("Stage6") == 6) {
			CheckStage = 6;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}

	public void Stage8()
	{
		if (PlayerPrefs.GetInt ("Stage7") == 7) {
			CheckStage = 7;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage9()
	{
		if (PlayerPrefs.GetInt ("Stage8") == 8) {
			CheckStage = 8;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage10()
	{
		if (PlayerPrefs.GetInt ("Stage9") == 9) {
			CheckStage = 9;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage11()
	{
		if (PlayerPrefs.GetInt ("Stage10") == 10) {
			CheckStage = 10;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage12()
	{
		if (PlayerPrefs.GetInt ("Stage11") == 11) {
			CheckStage = 11;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage13()
	{
		if (PlayerPrefs.GetInt ("Stage12") == 12) {
			CheckStage = 12;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage14()
	{
		if (PlayerPrefs.GetInt ("Stage13") == 13) {
			CheckStage = 13;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void Stage15()
	{
		if (PlayerPrefs.GetInt ("Stage14") == 14) {
			CheckStage = 14;
			ShowInterstitial ();
			loadingpanel.SetActive (true);
			Application.LoadLevel ("Scene 1");
		}
	}
	public void free_mode()
	{
		// Loads build index 2 rather than "Scene 1". CheckStage 100 lies outside 0 to 14, so no
		// stage gets marked as cleared.
		CheckStage = 100;
		Application.LoadLevel (2);
		Time.timeScale = 1;

	}

	/// <summary>
	/// Shows the AdMob interstitial when one is loaded and otherwise falls back to the StartApp
	/// splash, so every stage launch tries to show a full-screen ad.
	/// </summary>
	void ShowInterstitial(){
		if (Admob.Instance ().isInterstitialReady ()) {
			Admob.Instance().showInterstitial();
		} else {

			StartApp.StartAppWrapper.showSplash();
		}
	} 

}
