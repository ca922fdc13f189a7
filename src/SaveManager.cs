/*
 * Holds saved settings and counters as static ints and copies them to and from PlayerPrefs.
 * LoadData reads every field when the FirstTime key exists. Otherwise it calls SaveData, so the
 * current field values become the stored defaults. SaveData writes every field, sets FirstTime and
 * flushes with PlayerPrefs.Save.
 */
using UnityEngine;

public static class SaveManager{

	public static int dontShow100;
	public static int showAd;
	public static int showPromo;
	public static int adsRemoved;
	public static int timesOpened;
	public static int timesOpenedSinceSupport;
	public static int gamesPlayed;
	public static int totalPoints;
	public static int coffeesPurchased;
	public static int iapCheck;
	public static int bestScore;
	public static int rateThisApp;
	public static int ratedAlready;
	public static int sirenEnabled;
	public static int fullScreenEnabled;
	public static int gPlusEnabled;
	public static int adsDisabled;
	public static int slender;
	/// <summary>
	/// Defaults to 1, a bottom banner in GUIManager, until a save is loaded.
	/// </summary>
	public static int adsLocation = 1;
	
	public static string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
	
	/// <summary>
	/// Audio and music default to on, but a load from an existing save overwrites these defaults.
	/// </summary>
	public static int audioEnabled = 1;
	public static int musicEnabled = 1;
	
	public static void LoadData(){
			
		if(PlayerPrefs.HasKey("FirstTime")){
			dontShow100 = PlayerPrefs.GetInt("dontShow100");
			showPromo = PlayerPrefs.GetInt("showPromo");
			adsRemoved = PlayerPrefs.GetInt("adsRemoved");
			showAd = PlayerPrefs.GetInt("showAd");
			slender = PlayerPrefs.GetInt("slender");
			
			// GetInt returns 0 for a key absent from the save, which for adsLocation means a top
			// banner.
			adsLocation = PlayerPrefs.GetInt("adsLocation");
			
			// Several keys differ from their field names, such as "Times Opened", "Old IAP Check"
			// and "GplusEnabled", so renaming a key makes older saves read 0.
			timesOpened = PlayerPrefs.GetInt("Times Opened");
			timesOpenedSinceSupport = PlayerPrefs.GetInt("Times Opened Since Support");
			iapCheck = PlayerPrefs.GetInt("Old IAP Check");
			gamesPlayed = PlayerPrefs.GetInt("Games Played");
			totalPoints = PlayerPrefs.GetInt("Total Points");
			coffeesPurchased = PlayerPrefs.GetInt("Coffees Purchased");
			bestScore = PlayerPrefs.GetInt("Best Score");
			rateThisApp = PlayerPrefs.GetInt("RateThisApp");
			ratedAlready = PlayerPrefs.GetInt("RatedAlready");
			sirenEnabled = PlayerPrefs.GetInt("sirenEnabled");
			audioEnabled = PlayerPrefs.GetInt("AudioEnabled");
			musicEnabled = PlayerPrefs.GetInt("MusicEnabled");
			fullScreenEnabled = PlayerPrefs.GetInt("FullScreenEnabled");
			gPlusEnabled = PlayerPrefs.GetInt("GplusEnabled");
			adsDisabled = PlayerPrefs.GetInt("AdsDisabled");
		}else{
			SaveData();
		}
	}
	
	public static void SaveData(){
		// Written on every save, so any save made by SaveData is loaded in full next time.
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("showPromo", showPromo);
		PlayerPrefs.SetInt("dontShow100", dontShow100);
		PlayerPrefs.SetInt("adsRemoved", adsRemoved);
		PlayerPrefs.SetInt("showAd", showAd);
		PlayerPrefs.SetInt("slender", slender);
		PlayerPrefs.SetInt("adsLocation", adsLocation);
		PlayerPrefs.SetInt("Times Opened", timesOpened);
		PlayerPrefs.SetInt("Times Opened Since Support", timesOpenedSinceSupport);
		PlayerPrefs.SetInt("Old IAP Check", iapCheck);
		PlayerPrefs.SetInt("Games Played", gamesPlayed);
		PlayerPrefs.SetInt("Total Points", totalPoints);
		PlayerPrefs.SetInt("Coffees Purchased", coffeesPurchased);
		PlayerPrefs.SetInt("Best Score", bestScore);
		PlayerPrefs.SetInt("RateThisApp", rateThisApp);
		PlayerPrefs.SetInt("RatedAlready", ratedAlready);
		PlayerPrefs.SetInt("sirenEnabled", sirenEnabled);
		PlayerPrefs.SetInt("AudioEnabled", audioEnabled);
		PlayerPrefs.SetInt("MusicEnabled", musicEnabled);
		PlayerPrefs.SetInt("FullScreenEnabled", fullScreenEnabled);
		PlayerPrefs.SetInt("GplusEnabled", gPlusEnabled);
		PlayerPrefs.SetInt("AdsDisabled", adsDisabled);
		PlayerPrefs.Save();
	}
}
