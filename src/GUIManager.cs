/*
 * Drives the game's menu flow. On start it loads saved settings and counts the launch, activates
 * Play Games, builds a hidden banner, checks for an ad-removal purchase and chooses the first
 * panel. ButtonPressed takes button names and dispatches them to panel switches, toggles, store
 * actions and share actions. Several of those cases do nothing while the static questionOpen flag
 * marks the sign-in prompt as open. Toggle methods flip a button sprite between two array entries,
 * and ToggleRefresh rebuilds every sprite from SaveManager. Update handles Escape and the static
 * backFromTheGame flag.
 */
using UnityEngine;
using GooglePlayGames;

public class GUIManager : MonoBehaviour {
	
	public GameObject mainMenu;
	public GameObject optionsMenu;
	public GameObject gameGUI;
	public GameObject otherLORSADEX;
	public GameObject howToPlayFade;
	public GameObject forSaleSign;
	public GameObject scoreVisible;
	public GameObject googlePlus;
	/// <summary>
	/// Set while the sign-in prompt is showing, and cleared by QuestionsOFF.
	/// </summary>
	public static bool questionOpen;
	/// <summary>
	/// When true, InputManager ignores new presses on buttons.
	/// </summary>
	public static bool disableTouch;
	
	public SpriteRenderer GPlusToggleButton;
	/// <summary>
	/// ToggleRefresh shows index 0 when the saved setting is 1 and index 1 otherwise, and the
	/// toggle methods flip between the two entries.
	/// </summary>
	public Sprite[] GPlusToggleButtonTextures;
	public SpriteRenderer audioButton;
	public Sprite[] audioButtonTextures;
	public SpriteRenderer sirenButton;
	public Sprite[] sirenButtonTextures;
	public SpriteRenderer musicButton;
	public Sprite[] musicButtonTextures;
	public Transform noAds;
	public Transform noAdsThanks;
	public TextMesh playerBestScoreText;
	
	/// <summary>
	/// Filled by the ShareScore case just before shareText puts them into the share intent.
	/// </summary>
	private string subject = string.Empty;
    private string body = string.Empty;
	
	/// <summary>
	/// Created by AdsLocation2 in Start and replaced by AdsLocation. It is shown when play starts
	/// and hidden when play returns to the menu.
	/// </summary>
	private GoogleMobileAds.Api.BannerView bannerView;
	
	public SpriteRenderer adsLocationButton;
	/// <summary>
	/// Index 0 matches adsLocation 1 (bottom banner) and index 1 matches adsLocation 0 (top
	/// banner).
	/// </summary>
	public Sprite[] adsLocationButtonTextures;
	
	public GameObject spaceBack;
	public GameObject starBack;
	
	/// <summary>
	/// Polled by Update, which hides the banner, shows the main menu and then clears the flag.
	/// </summary>
	public static bool backFromTheGame = false;
	
	void Awake(){
		// Forcing LandscapeLeft first sets a known orientation before AutoRotation lets the device
		// rotate.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}
	
	// Use this for initialization
	void Start () {
		
		Application.targetFrameRate=60;
		
		// Load Save Data
		SaveManager.LoadData();
		// Starts with the sign-in prompt hidden and questionOpen cleared.
		QuestionsOFF();
		questionOpen = false;
		// On a first launch, LoadData finds no save and stores timesOpened 0. The increment makes
		// it 1 and saves at once, so the test below can tell a first launch.
		SaveManager.timesOpened ++;
		SaveManager.SaveData();
		
		// Activate PlayGames Services
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		spaceBack.gameObject.SetActive(true);
		starBack.gameObject.SetActive(true);
		
		// A first launch goes straight to the main menu. Later launches show the otherLORSADEX
		// panel with every menu hidden, and HideOtherLORSADEX opens the main menu when that panel
		// is closed.
		if(SaveManager.timesOpened == 1){
			otherLORSADEX.gameObject.SetActive(false);
			mainmenuON();
			optionsOFF();
			gameGUIOFF();
			
		}else{
			otherLORSADEX.gameObject.SetActive(true);
			mainmenuOFF();
			optionsOFF();
			gameGUIOFF();
		}
		// The banner is loaded hidden at the saved location and only shown when play starts and
		// adsRemoved is 0.
		AdsLocation2();
		
		// Initialize Unibiller
		Unibiller.onBillerReady += (state) => {if(state == UnibillState.SUCCESS){
			}
		};
		Unibiller.Initialise(null);
		// Any recorded removeads purchase stores adsRemoved 1. ToggleRefresh then shows the thanks
		// sign, and the play buttons skip the banner.
		if(Unibiller.GetPurchaseCount("removeads") > 0){
			SaveManager.adsRemoved = 1;
			SaveManager.SaveData();
		}
		
		// With sign-in saved as enabled, authentication is requested at start, and the callback
		// ignores the result.
		if(SaveManager.gPlusEnabled != 0){
			Social.localUser.Authenticate((bool success) => {
			});
		}
		// On a first launch with sign-in off, the sign-in prompt opens and questionOpen blocks the
		// guarded buttons until QuestionsOFF runs.
		if(SaveManager.timesOpened == 1 && SaveManager.gPlusEnabled == 0){
			questionOpen = true;
			googlePlus.gameObject.SetActive(true);
			howToPlayFade.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Receives the GameObject name that InputManager sends when a button is released. Names with
	/// no case do nothing.
	/// </summary>
	public void ButtonPressed (string name){
		
		switch(name){
			
		case "GoButton":
			if(questionOpen == false){
			// The Gameplay flags start the drop, and the banner shows only when adsRemoved is 0.
			Gameplay.goButtonActivated = true;
			Gameplay.dropDelay = true;
			if(SaveManager.adsRemoved == 0){
			bannerView.Show ();
			}
			}
			break;
		
		case "Options":
			if(questionOpen == false){
			// Refreshing first makes the options toggles match the saved settings before the panel
			// opens.
			ToggleRefresh();
			mainmenuOFF();
			optionsON();
			AudioManager.Instance.PlayMenuClick();
			}
			break;
		
		case "RestorePurchase":
			AudioManager.Instance.PlayMenuClick();
			Unibiller.restoreTransactions();
			ToggleRefresh();
			break;
			
		case "Back":
			AudioManager.Instance.PlayMenuClick();
			QuestionsOFF();
			break;
			
		case "BackOptions":
			AudioManager.Instance.PlayMenuClick();
			QuestionsOFF();
			mainmenuON();
			optionsOFF();
			break;
		
		case "BackFromGame":
			if(questionOpen == false){
			// Flags Gameplay to return and destroys every object tagged Dropped.
			Gameplay.backToMainCheck = true;
			BackFromGame();
			AudioManager.Instance.PlayMenuClick();
			}
			break;
		
		case "PlayNow":
			if(questionOpen == false){
			AudioManager.Instance.PlayMenuClick();
			StartGame();
			// Unlike GoButton, this switches panels first and leaves Gameplay.dropDelay untouched.
			Gameplay.goButtonActivated = true;
			if(SaveManager.adsRemoved == 0){
			bannerView.Show ();
			}
			}
			break;
		
		case "AudioEnabler":
			// AudioManager changes the audio state, while AudioToggle only flips the sprite and
			// saves nothing.
			AudioManager.Instance.ChangeAudioState();
			AudioManager.Instance.PlayMenuClick();
			AudioToggle();
			break;
		
		case "SirenToggle":
			AudioManager.Instance.PlayMenuClick();
			// The siren setting is flipped and saved entirely by SirenToggle.
			SirenToggle();
			break;
			
		case "MusicEnabler":
			AudioManager.Instance.ChangeMusicState();
			AudioManager.Instance.PlayMenuClick();
			MusicToggle();
			break;
		
		case "LeaderBoards":
			if(questionOpen == false){
			LeaderBoards();
			}
			break;
			
		case "Achievements":
			if(questionOpen == false){
			Achievements();
			}
			break;
		
		case "RateThisApp":
			if(questionOpen == false){
			RateThisApp();
			QuestionsOFF();
			}
			break;
		
		case "RateThisApp2":
			// Same as RateThisApp but not blocked by questionOpen, so it works while the prompt is
			// open.
			RateThisApp();
			QuestionsOFF();
			break;
			
		case "NoAds":
			if(questionOpen == false){
			// A purchase starts only when ads are not already removed. ToggleRefresh then shows
			// the state as it is saved now.
			if(SaveManager.adsRemoved == 0){
				Unibiller.initiatePurchase ("removeads", string.Empty);
			}
			ToggleRefresh();
			QuestionsOFF();
			}
			break;
	
		case "GPlusToggle":
			// GPlusToggle decides on or off from the sprite it finds, so the sprite is first set
			// from the saved flag.
			ToggleRefresh();
			GPlusToggle();
			QuestionsOFF();
			AudioManager.Instance.PlayMenuClick();
			break;
		
		case "Twitter":
			Application.OpenURL("http://twitter.com/cysanex");
			break;
		
		case "TweetScore":
			string twtBestScore = SaveManager.bestScore.ToString();
			// EscapeURL encodes spaces, '#' and '@' so the text survives as a query value.
			Application.OpenURL("http://twitter.com/intent/tweet?text="+ WWW.EscapeURL("My highest score is " + twtBestScore + " in High Rise, the addictive stacking game by @cysanex on #android @GooglePlay https://play.google.com/store/apps/details?id=com.LORSADEX.highrise"));
			break;
			
		case "ShareScore":
			string shareScore = SaveManager.bestScore.ToString();
			subject = "High Rise on Android";
			body = "My highest score is " + shareScore + " in High Rise, the addictive stacking game by @cysanex on #android @GooglePlay https://play.google.com/store/apps/details?id=com.LORSADEX.highrise";
			shareText();
			break;
			
		case "Website":
			// GifSequence.bannerGame picks one of five store pages, 0 to 4, and any other value
			// opens nothing.
			if(GifSequence.bannerGame == 0){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.bingbong");
				}else if(GifSequence.bannerGame == 1){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.highrise");
				}else if(GifSequence.bannerGame == 2){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.flipflop");
				}else if(GifSequence.bannerGame == 3){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.dingdong");
				}else if(GifSequence.bannerGame == 4){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.bitblaster");
				}
			break;
		
		case "Website1":
			Application.OpenURL("http://play.google.com/store/apps/developer?id=Cysanex+Studios");
			break;
			
		case "closeOtherLORSADEX":
			AudioManager.Instance.PlayMenuClick();
			// Clears GifSequence.visible and saves before the main menu opens.
			GifSequence.visible = false;
			SaveManager.SaveData();
			HideOtherLORSADEX();
			break;
			
		case "AdsLocation":
			AdsLocation();
			break;
		}
	}
	
	/// <summary>
	/// Builds, loads and hides the banner at the saved position, 1 for bottom and 0 for top. Any
	/// other adsLocation value creates no banner.
	/// </summary>
	void AdsLocation2(){
		if(SaveManager.adsLocation == 1){
			bannerView = new GoogleMobileAds.Api.BannerView("YOUR_ADMOB_BANNER_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			bannerView.Hide();
		}
		if(SaveManager.adsLocation == 0){
			bannerView = new GoogleMobileAds.Api.BannerView("YOUR_ADMOB_BANNER_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			bannerView.Hide();
		}
	}
	
	/// <summary>
	/// Reads the current state from the sprite, not from SaveManager. For example, with sprite
	/// index 1 showing (top), it switches to sprite 0, stores adsLocation 1 and places a new banner
	/// at the bottom. Each switch builds, loads and hides a new banner that replaces bannerView,
	/// then saves.
	/// </summary>
	void AdsLocation(){
		if(adsLocationButton.sprite == adsLocationButtonTextures[1]){
			adsLocationButton.sprite = adsLocationButtonTextures[0];
			
			SaveManager.adsLocation = 1;
			
			bannerView = new GoogleMobileAds.Api.BannerView("YOUR_ADMOB_BANNER_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			bannerView.Hide();
			
		}else{
			adsLocationButton.sprite = adsLocationButtonTextures[1];
			
			SaveManager.adsLocation = 0;
			
			bannerView = new GoogleMobileAds.Api.BannerView("YOUR_ADMOB_BANNER_UNIT_ID", GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);
			bannerView.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
			bannerView.Hide();
			
		}

		SaveManager.SaveData();
	}
	
	void HideOtherLORSADEX(){
		otherLORSADEX.gameObject.SetActive(false);
		mainmenuON();
		optionsOFF();
		gameGUIOFF();
		// Shows the how-to-play fade together with the main menu.
		howToPlayFade.gameObject.SetActive(true);
		
	}
	
	void StartGame(){
		mainmenuOFF();
		gameGUION();
	}
	

	void Share(){
		
		
	}
	
	/// <summary>
	/// Sets each toggle sprite from SaveManager, where 1 gives index 0 and any other value gives
	/// index 1. With adsRemoved 1, the buy button and the location button are hidden and the thanks
	/// sign is shown, and the location sprite is left as it is.
	/// </summary>
	void ToggleRefresh(){
		if(SaveManager.gPlusEnabled == 1){
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[0];
		}else{
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[1];
		}
		if(SaveManager.audioEnabled == 1){
			audioButton.sprite = audioButtonTextures[0];
		}else{
			audioButton.sprite = audioButtonTextures[1];
		}
		if(SaveManager.sirenEnabled == 1){
			sirenButton.sprite = sirenButtonTextures[0];
		}else{
			sirenButton.sprite = sirenButtonTextures[1];
		}
		if(SaveManager.musicEnabled == 1){
			musicButton.sprite = musicButtonTextures[0];
		}else{
			musicButton.sprite = musicButtonTextures[1];
		}
		if(SaveManager.adsRemoved == 0){
			if(SaveManager.adsLocation == 1){
				adsLocationButton.sprite = adsLocationButtonTextures[0];
			}else{
				adsLocationButton.sprite = adsLocationButtonTextures[1];
			}
		}
		if(SaveManager.adsRemoved == 1){
			noAds.gameObject.SetActive(false);
			noAdsThanks.gameObject.SetActive(true);
			adsLocationButton.gameObject.SetActive(false);
		}else{
			noAds.gameObject.SetActive(true);
			noAdsThanks.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Turning on requests authentication and saves gPlusEnabled 1. Turning off signs out of Play
	/// Games and saves 0.
	/// </summary>
	public void GPlusToggle(){
		if(GPlusToggleButton.sprite == GPlusToggleButtonTextures[1]){
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[0];
			SaveManager.gPlusEnabled = 1;
			Social.localUser.Authenticate((bool success) => {
			});
			Debug.Log ("GooglePlus Logging In Toggle");
			SaveManager.SaveData();
		}else{
			GPlusToggleButton.sprite = GPlusToggleButtonTextures[1];
			PlayGamesPlatform.Instance.SignOut();
			Debug.Log ("GooglePlus SIGN OUT");
			SaveManager.gPlusEnabled = 0;
			SaveManager.SaveData();
		}
	}
	
	/// <summary>
	/// Records ratedAlready 1 as soon as the store page opens, whether or not the player rates.
	/// </summary>
	public void RateThisApp(){
		Application.OpenURL("market://details?id=com.LORSADEX.highrise");
		SaveManager.ratedAlready = 1;
		SaveManager.SaveData();
	}
	
	/// <summary>
	/// Flips only the sprite and writes no saved setting, and MusicToggle does the same.
	/// </summary>
	public void AudioToggle(){
		if(audioButton.sprite == audioButtonTextures[1]){
			audioButton.sprite = audioButtonTextures[0];
		}else{
			audioButton.sprite = audioButtonTextures[1];
		}
	}

	/// <summary>
	/// Index 0 means on. A tap while on shows index 1 and saves sirenEnabled 0, and a tap while off
	/// does the reverse.
	/// </summary>
	public void SirenToggle(){
		if(sirenButton.sprite == sirenButtonTextures[0]){
			sirenButton.sprite = sirenButtonTextures[1];
			SaveManager.sirenEnabled = 0;
			SaveManager.SaveData();
		}else{
			sirenButton.sprite = sirenButtonTextures[0];
			SaveManager.sirenEnabled = 1;
			SaveManager.SaveData();
		}
	}
	
	public void MusicToggle(){
		if(musicButton.sprite == musicButtonTextures[1]){
			musicButton.sprite = musicButtonTextures[0];
		}else{
			musicButton.sprite = musicButtonTextures[1];
		}
	}

	public void LeaderBoards(){
		// With sign-in off, the tap turns sign-in on through GPlusToggle instead of opening the
		// board.
		if(SaveManager.gPlusEnabled != 0){
			Social.ShowLeaderboardUI();
		}else{
			GPlusToggle();
		}
	}
	
	public void Achievements(){
		if(SaveManager.gPlusEnabled != 0){
			Social.ShowAchievementsUI();
		}else{
			GPlusToggle();
		}
	}
	
	public void mainmenuON(){
		mainMenu.gameObject.SetActive(true);
		forSaleSign.gameObject.SetActive(true);
		// Every return to the main menu resyncs the toggle sprites.
		ToggleRefresh();
	}
	
	public void mainmenuOFF(){
		mainMenu.gameObject.SetActive(false);
		forSaleSign.gameObject.SetActive(false);
	}
	
	public void optionsON(){
		optionsMenu.gameObject.SetActive(true);
	}
	
	public void optionsOFF(){
		optionsMenu.gameObject.SetActive(false);
	}
	
	public void gameGUION(){
		gameGUI.gameObject.SetActive(true);
	}
	
	public void gameGUIOFF(){
		gameGUI.gameObject.SetActive(false);
	}
	
	public static void BackFromGame(){
		GameObject[] backDrops = GameObject.FindGameObjectsWithTag("Dropped");
		for(int i = 0 ; i < backDrops.Length ; i ++){
			// Destroy removes each object at the end of the frame, not at once.
			Destroy(backDrops[i]);
		}
	}
	
	public void QuestionsOFF(){
		googlePlus.gameObject.SetActive(false);
		questionOpen = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// The three checks run in order within one press. From options, the main-menu check has
		// already failed before mainmenuON runs, so one press returns to the menu without
		// quitting.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(mainMenu.gameObject.activeSelf){
				Application.Quit();
			}
			if(optionsMenu.gameObject.activeSelf){
				QuestionsOFF();
				mainmenuON();
				optionsOFF();
			}
			if(gameGUI.gameObject.activeSelf){
				// During play, Escape sets the same Gameplay flags as the back button and also
				// sets collided.
				Gameplay.collided = true;
				BackFromGame();
				Gameplay.backToMainCheck = true;
			}
		}
		if(backFromTheGame){
			bannerView.Hide ();
			mainmenuON();
			optionsOFF();
			gameGUIOFF();
			backFromTheGame = false;
		}
	}

	/// <summary>
	/// Builds an Android ACTION_SEND text/plain intent carrying subject and body, wraps it in a
	/// chooser titled "Share..." and starts it from Unity's current activity.
	/// </summary>
	public void shareText() {
        var intentClass = new AndroidJavaClass("android.content.Intent");
        var intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject intentParam = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share...");
        currentActivity.Call("startActivity", intentParam);
    }
}
