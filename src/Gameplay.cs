/*
 * Runs rounds of a block-stacking game: a placement arrow sweeps across the screen while the
 * pointer is held, and releasing drops a block at the arrow's x. Other scripts share state through
 * public static fields that Update polls every frame. Setting goButtonActivated or fromMain2 runs
 * RoundReset, collided runs RoundEnd once and animates the aftermath, and backToMainCheck returns
 * the scene to its menu state. RoundEnd saves the best score, reports achievements and the
 * leaderboard, then arms a one-second delay. After that delay Update shows the end buttons and
 * counts the round toward an interstitial ad. Sound goes through AudioManager.Instance, and
 * persisted values through SaveManager.
 */
using UnityEngine;
using GooglePlayGames;
using GoogleMobileAds.Api;

public class Gameplay : MonoBehaviour
{

    public GameObject mainCamera;
    public GameObject replayButton;
    public GameObject backButton;
    public GameObject GameMusicPlayer;
    public GameObject scoreVisible;
	public GameObject highScoreVisible;
	public TextMesh playerScoreText;
	public TextMesh playerHighScoreText;
	public GameObject[] enemySquare;
	public GameObject baseSquare;
	public GameObject placementArrow;
        public SpriteRenderer placementArrowSprite;
        public Sprite[] arrowSprites;
	/// <summary>
	/// Static flags are shared with other scripts and read or cleared by Update, RoundEnd and
	/// RoundReset.
	/// </summary>
	public static bool fromMain2;
	public static bool gameOn;
    public static bool collided;
    public static bool doubleCheck;
    public static bool backToMainCheck;
    float enemySquareX;
	float enemySquareY;
	/// <summary>
	/// dropped counts the blocks spawned this round and selects the prefab band in Spawn.
	/// cameraChange is the camera Y that Update eases toward once more than two blocks are down.
	/// </summary>
	public static float dropped;
	public static float cameraChange;
	public static int playerScore;
	public static int playerBestScore;
    /// <summary>
    /// Seconds elapsed since RoundEnd armed the delayed end screen through timedButtons1.
    /// </summary>
    private float timedButtons;
    private bool timedButtons1;
    public static bool goButtonActivated = false;
    public static float maxFires;
    public static bool fireOn;
    public static bool dropIt;
    public static bool ableToDrop =false;
    public static bool ableToDrop2 = false;
    public static bool dropAndWait =false;

    private bool doItOnce = true;
    /// <summary>
    /// Distance the arrow moves per frame while the pointer is held. It starts at 0.02 and grows
    /// with each drop.
    /// </summary>
    private float arrowSpeed = 0.02f;
    float arrowPosX;
    float arrowPosZ;
    bool goingRight = true;
    public GameObject placementArrowIndicator;
    public GameObject smoke;
    public GameObject carSpawners;

    public static bool dropDelay;
    float dropDelayTimer;
    public static float mainCameraY;
    public GameObject zeroDevice;
    /// <summary>
    /// World x at 5% and 95% of the viewport width, set once in Start, which bound the held sweep.
    /// </summary>
    float zeroRight;
    float zeroLeft;

    private InterstitialAd interstitial;
    private bool interstitialGo;
       
        


    /// <summary>
    /// Only arms the delayed end screen; Update does the work after one second.
    /// </summary>
    void Shrink()
    {

        timedButtons1 = true;

    }


    void Start()
    {

        // adsRemoved 0 means ads are shown. Otherwise interstitial stays null, and the code that
        // uses it is also guarded by adsRemoved being 0.
        if (SaveManager.adsRemoved == 0)
        {

            interstitial = new InterstitialAd("YOUR_AD_UNIT_ID");

            AdRequest request = new AdRequest.Builder ()

            .AddTestDevice ("YOUR_TEST_DEVICE_ID") 
            
      		.Build ();
            
    		interstitial.LoadAd (request);
        }

		placementArrow.gameObject.SetActive (false);
		// The arrow starts at 5% of the viewport width, the same x later stored as zeroLeft.
		placementArrow.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.05f, 0, 0));
		arrowPosX = placementArrow.transform.position.x;
                arrowPosZ = 35;
                zeroLeft = arrowPosX;
               zeroDevice.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.95f, 0, 0));
           zeroRight = zeroDevice.transform.position.x;
                goingRight = true;
                placementArrowIndicator.gameObject.SetActive(false);
		backButton.gameObject.SetActive (false);
		scoreVisible.gameObject.SetActive (false);
		highScoreVisible.gameObject.SetActive (false);
        replayButton.gameObject.SetActive(false);      
        dropped = 0;
		gameOn = false;
                // Makes the first Update call RoundReset, which starts the first round.
                goButtonActivated = true ;


     }


    /// <summary>
    /// Each interstitial is destroyed and replaced with a fresh instance and request rather than
    /// reused after it has been shown.
    /// </summary>
    void requestNewAd()
    {
         // Needs an existing interstitial, and is only reached with adsRemoved 0, when Start
         // created one.
         interstitial.Destroy();
         interstitial = new InterstitialAd("YOUR_AD_UNIT_ID");

         AdRequest request = new AdRequest.Builder()

         .AddTestDevice("YOUR_TEST_DEVICE_ID")

         .Build();

         interstitial.LoadAd(request);
    }


	void Update()
	{
        if (timedButtons1)
        {
            timedButtons += Time.deltaTime;
            // One second after RoundEnd. Worked count starting from showAd 0: finished rounds 1 to
            // 4 raise it to 1, 2, 3 and 4, and reaching 1 requests a fresh ad. Round 5 finds 4,
            // sets interstitialGo, and the block below shows the ad and resets the count to 0, so
            // an ad appears once per five finished rounds.
            if (timedButtons >= 1)
            {
                if (SaveManager.adsRemoved == 0)
                    {
                        if (SaveManager.showAd >= 4)
                        {
                            interstitialGo = true;
                        }
                        else
                        {
                            SaveManager.showAd = SaveManager.showAd + 1;
                            SaveManager.SaveData();
                        }
                        if (SaveManager.showAd == 1)
                        {
                            requestNewAd();
                        }
                    
                }

                backButton.gameObject.SetActive(true);
                replayButton.gameObject.SetActive(true);
                highScoreVisible.gameObject.SetActive(true);
                timedButtons1 = false;
                timedButtons = 0;
            }

            
        }

        // dropDelay is set elsewhere and blocks input until 0.5 s have passed.
        if (dropDelay)
        {
            dropDelayTimer = dropDelayTimer + Time.deltaTime;
            if (dropDelayTimer > 0.5f)
            {
                dropDelayTimer = 0;
                dropDelay = false;
            }
        }

            if (interstitialGo)
            {
                // If the ad has not loaded, this turn is skipped, yet the counter is still reset.
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }

                SaveManager.showAd = 0;
                SaveManager.SaveData();
                interstitialGo = false;
            }

        // fromMain2 is not cleared here, so RoundReset runs every frame while it stays set.
        if (fromMain2)
        {
            RoundReset();
        }

        if (goButtonActivated == true)
        {
            RoundReset();
        }


        if (collided)
        {
            // Eases the camera 1% per frame toward the origin, so about 63% of the distance is
            // covered in 100 frames.
            mainCamera.transform.position = Vector3.Lerp(new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, mainCamera.transform.position.z), new Vector3(0f, 0f, mainCamera.transform.position.z), 0.01f);
            carSpawners.gameObject.SetActive(false);
            fireOn = true;
            CalculateFires();
            // Nudges mainCameraY by 0.25 per frame into the 30 to 35 band. From 0 it takes 121
            // frames to pass 30, after which it holds.
            if (mainCameraY <= 30f)
            {
                mainCameraY = mainCameraY + 0.25f;
            }
            else
            {
                if (mainCameraY >= 35f)
                {
                    mainCameraY = mainCameraY - 0.25f;
                }
            }
            smoke.gameObject.SetActive(true);
            // Makes RoundEnd run once per collision; RoundReset re-arms doItOnce.
            if (doItOnce == true)
            {
                RoundEnd();
                doItOnce = false;
            }
           
        }

        if (gameOn)
        {
		scoreVisible.gameObject.SetActive (true);
		// Both arrow objects are repositioned every frame from arrowPosX, in local coordinates.
		placementArrow.transform.localPosition = new Vector3(arrowPosX, 3.17f, arrowPosZ);
                placementArrowIndicator.transform.localPosition = new Vector3(arrowPosX, 4.1f, 34);
                 mainCameraY = mainCamera.transform.position.y;

			           

                // While held, the arrow sweeps back and forth at arrowSpeed and turns at the
                // bounds. Because the bound is tested before the step, it can pass a bound by up
                // to one step.
                if (ableToDrop2 == true && dropDelay == false && dropAndWait == false)
                {
			if (Input.GetMouseButton(0))
                        {
                            if (goingRight == true)
                            {
                                if (arrowPosX < zeroRight)
                                {
                                    arrowPosX = arrowPosX + arrowSpeed;
                                }
                                else
                                {
                                    goingRight = false;
                                }

                            }
                            else
                            {
                                if (arrowPosX > zeroLeft)
                                {
                                    arrowPosX = arrowPosX - arrowSpeed;
                                }
                                else
                                {
                                    goingRight = true;
                                }
                            }
			}

			// Releasing drops a block and sets dropAndWait, which locks input until the return
			// move below finishes.
			if (Input.GetMouseButtonUp (0)) { 
                        if (dropAndWait == false)
                        {
                            Spawn();
                            if (goingRight == true)
                            {
                                ableToDrop2 = false;
                            }
                            else
                            {
                                ableToDrop2 = false;
                            }

                            dropAndWait = true;
                        }
                        }
                    }
                    
                if (dropAndWait)
                {
                    placementArrowSprite.sprite = arrowSprites[1];
                }
                else
                {
                    placementArrowSprite.sprite = arrowSprites[0];
                }
             
	                // After a drop, the arrow moves 0.04 per frame on to the bound it was heading
	                // for, comparing its world x. At that bound it reverses direction and unlocks
	                // dropping.
	                if (ableToDrop2 == false)
                    	{
                        if (goingRight == true)
                        {
                            if (placementArrow.transform.position.x <= zeroRight)
                            {
                                arrowPosX = arrowPosX + 0.04f;
                            }
                            else
                            {
                                ableToDrop2 = true;
                                goingRight = false;
                                dropAndWait = false;
                            }
                        }
                        else
                        {
                            if (placementArrow.transform.position.x >= zeroLeft)
                            {
                                arrowPosX = arrowPosX - 0.04f;
                            }
                            else
                            {
                                ableToDrop2 = true;
                                goingRight = true;
                                dropAndWait = false;
                            }
                        }
                    }

			playerScoreText.text = playerScore.ToString();

            // doubleCheck is set elsewhere; AchievementCheck clears it only when gPlusEnabled is
            // nonzero.
            if (doubleCheck)
            {
				AchievementCheck();
            }

            // The camera follows only after more than two drops, easing Y toward cameraChange at
            // 1% per frame.
            if (dropped > 2f)
            {
                mainCamera.transform.position = Vector3.Lerp(new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, mainCamera.transform.position.z), new Vector3(mainCamera.transform.position.x, cameraChange, mainCamera.transform.position.z), 0.01f);
            }

        }
        
		playerHighScoreText.text = SaveManager.bestScore.ToString();

        // Returns to the menu: clears round flags, destroys cars and people, stops fire and siren,
        // hides the round UI and recentres the camera. Dropped blocks and Explode objects are left
        // for RoundReset to remove.
        if (backToMainCheck)
        {
           
            collided = false;
            fireOn = false;
            maxFires = 0;

            GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
            for (int i = 0; i < cars.Length; i++)
            {
                Destroy(cars[i]);
            }

            GameObject[] people = GameObject.FindGameObjectsWithTag("Person");
            for (int i = 0; i < people.Length; i++)
            {
                Destroy(people[i]);
            }
            smoke.gameObject.SetActive(false);
            carSpawners.gameObject.SetActive(true);

            AudioManager.Instance.StopFire();
            AudioManager.Instance.StopSiren();
            dropIt = false;
            mainCameraY = 0;
            highScoreVisible.gameObject.SetActive(false);
            scoreVisible.gameObject.SetActive(false);
            backButton.gameObject.SetActive(false);
            replayButton.gameObject.SetActive(false);

            mainCamera.transform.position = new Vector3(0f, 0f, mainCamera.transform.position.z);
            backToMainCheck = false;
            GUIManager.backFromTheGame = true;
        }
	}
       

	/// <summary>
	/// Only sets dropIt; nothing else in this class reads it.
	/// </summary>
	public void Release()
	{

        dropIt = true;
   
    }

	/// <summary>
	/// Picks the prefab by dropped in bands of five, with a shrinking speed increase per band. For
	/// example, drops 1 to 5 use enemySquare[0] and raise arrowSpeed from 0.02 to 0.04, and from
	/// the 26th drop on enemySquare[5] is used, so the array needs six entries.
	/// </summary>
	public void Spawn()
	{
        AudioManager.Instance.PlaySpawnBrick();
        if (dropped <= 4)
        {
            GameObject block = Instantiate(enemySquare[0], new Vector3(arrowPosX, placementArrow.transform.position.y + 1, 0), Quaternion.identity) as GameObject;
            dropped++;
            arrowSpeed = arrowSpeed + 0.004f;
            // Each spawned block adds one step to the same incremental achievement.
            PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY", 1, (bool success) =>
            {
            });
        }
        else if ((dropped <= 9))
        {
            GameObject block = Instantiate(enemySquare[1], new Vector3(arrowPosX, placementArrow.transform.position.y + 1, 0), Quaternion.identity) as GameObject;
            dropped++;
            arrowSpeed = arrowSpeed + 0.0025f;
            PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY", 1, (bool success) =>
            {
            });
        }
        else if ((dropped <= 14))
        {
            GameObject block = Instantiate(enemySquare[2], new Vector3(arrowPosX, placementArrow.transform.position.y + 1, 0), Quaternion.identity) as GameObject;
            dropped++;
            arrowSpeed = arrowSpeed + 0.002f;
            PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY", 1, (bool success) =>
            {
            });
        }
        else if ((dropped <= 19))
        {
            GameObject block = Instantiate(enemySquare[3], new Vector3(arrowPosX, placementArrow.transform.position.y + 1, 0), Quaternion.identity) as GameObject;
            dropped++;
            arrowSpeed = arrowSpeed + 0.0015f;
            PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY", 1, (bool success) =>
            {
            });
        }
        else if ((dropped <= 24))
        {
            GameObject block = Instantiate(enemySquare[4], new Vector3(arrowPosX, placementArrow.transform.position.y + 1, 0), Quaternion.identity) as GameObject;
            dropped++;
            arrowSpeed = arrowSpeed + 0.001f;
            PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY", 1, (bool success) =>
            {
            });
        }
        else if ((dropped > 24))
        {
            GameObject block = Instantiate(enemySquare[5], new Vector3(arrowPosX, placementArrow.transform.position.y + 1, 0), Quaternion.identity) as GameObject;
            dropped++;
            arrowSpeed = arrowSpeed + 0.0005f;
            PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLOCK_LOOKS_GOOD_FROM_FAR_AWAY", 1, (bool success) =>
            {
            });
        }

        // Tested after dropped has been incremented. Drops 3 and 4 add 0.925 each and later drops
        // add 0.89, so after the fifth drop cameraChange is 2.74.
        if (dropped <= 4 && dropped > 2)
        {
            cameraChange = cameraChange + 0.925f;
        }

        if (dropped > 4)
        {
            cameraChange = cameraChange + 0.89f;
            enemySquareY = enemySquareY + 0.9f;
        }
	}

    public void CalculateFires()
    {
        // Counts the objects currently tagged FireActive into maxFires.
        GameObject[] fires = GameObject.FindGameObjectsWithTag("FireActive");
        maxFires = fires.Length;
    }
	public void SpawnBase()
	{
		GameObject block = Instantiate(baseSquare, new Vector3(enemySquareX, -2.11f, 0), Quaternion.identity) as GameObject;
		
	}

    public void RoundEnd()
    {

        PlayGamesPlatform.Instance.IncrementAchievement("YOUR_ACHIEVEMENT_ID_WHERE_S_THE_FIRE", 1, (bool success) =>
    {
    });

        // Counts rounds that end with a score of exactly 6, and reaching 3 reports the
        // achievement. Other scores do not reset the count; the next RoundEnd wraps 3 back to 0
        // before counting.
        if (SaveManager.slender == 3)
        {
            SaveManager.slender = 0;
        }

        if (playerScore == 6)
        {
            SaveManager.slender = SaveManager.slender + 1;
            if (SaveManager.slender == 3)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SLENDER_MAN", 100, (bool success) =>
        {
        });
            }
        }


        AudioManager.Instance.PlaySiren();
        AudioManager.Instance.PlayFire();
        ableToDrop = false;
        ableToDrop2 = false;
        Shrink();
        gameOn = false;
        // Stops the audio source on the game music object directly, not through AudioManager.
        GameMusicPlayer.gameObject.audio.Stop();
        placementArrow.gameObject.SetActive(false);
        placementArrowIndicator.gameObject.SetActive(false);
        playerBestScore = SaveManager.bestScore;
        
            
        // The best score is saved only when beaten, and the leaderboard receives the saved best,
        // not this round's score.
        if (playerScore > playerBestScore)
        {
            SaveManager.bestScore = playerScore;
            playerBestScore= SaveManager.bestScore;
            SaveManager.SaveData();
        }

        if (SaveManager.gPlusEnabled != 0)
        {
            Social.ReportScore(SaveManager.bestScore, "YOUR_LEADERBOARD_ID_FIRESTORM", (bool success) =>
            {
            }); 
        }

        SaveManager.gamesPlayed = SaveManager.gamesPlayed + 1;
        SaveManager.SaveData();
    }

	/// <summary>
	/// Stops effects, hides the end UI and destroys tagged leftovers from the last round. It then
	/// resets counters, the arrow, the camera and the flags that trigger it, so it does not run
	/// again next frame. Finally it restarts game music if enabled, starts the round and spawns the
	/// base.
	/// </summary>
	public void RoundReset(){

        AudioManager.Instance.StopFire();
        AudioManager.Instance.StopSiren();

        highScoreVisible.gameObject.SetActive(false);
		scoreVisible.gameObject.SetActive (false);
		backButton.gameObject.SetActive (false);
		replayButton.gameObject.SetActive (false);
		placementArrow.gameObject.SetActive (true);
                placementArrowIndicator.gameObject.SetActive(true);

		GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
		for (var i = 0; i < cars.Length; i ++) {
			Destroy (cars[i]);
		}

		GameObject[] people = GameObject.FindGameObjectsWithTag("Person");
		for (var i = 0; i < people.Length; i ++) {
			Destroy (people[i]);
		}

		GameObject[] blocks = GameObject.FindGameObjectsWithTag("Dropped");
		for (var i = 0; i < blocks.Length; i ++) {
			Destroy (blocks[i]);
		}

		GameObject[] explode = GameObject.FindGameObjectsWithTag("Explode");
		for (var i = 0; i < explode.Length; i ++) {
			Destroy (explode[i]);
		}
        smoke.gameObject.SetActive(false);
        carSpawners.gameObject.SetActive(true);

		cameraChange = 0;
		dropped = 0;
		enemySquareY = 5;
                // The arrow restarts at viewport x 0, left of zeroLeft, so the first sweep begins
                // from the screen edge.
                placementArrow.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
            arrowPosX = placementArrow.transform.position.x;
                mainCameraY = 0;
                arrowPosZ = 35;
                arrowSpeed = 0.02f;
                goingRight = true;
     
             fireOn = false;
             maxFires = 0;
             doItOnce = true;
             doubleCheck = false;
             playerScore = 0;
             goButtonActivated = false;
             collided = false;
             dropIt = false;

             if (SaveManager.musicEnabled == 1)
             {
                 GameMusicPlayer.gameObject.audio.Play();
             }
            mainCamera.transform.position = new Vector3(0f, 0f, mainCamera.transform.position.z);
               
		gameOn = true;
		ableToDrop =true;
		ableToDrop2 = true;
                 dropAndWait = false;
		// Clearing these cancels a pending end screen when a new round starts within a second of
		// the last one ending.
		timedButtons1 = false;
		timedButtons = 0;
		SpawnBase ();
	}

	/// <summary>
	/// Thresholds accumulate, so a score of 35 reports the first three achievements, and each check
	/// reports them again at full progress.
	/// </summary>
	public void AchievementCheck()
	{
		if (SaveManager.gPlusEnabled != 0)
		{
			if (playerScore >= 10)
			{
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_OOPSIE", 100, (bool success) =>
		{
		});
            }

            if (playerScore >= 20)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_WELL_THAT_S_EMBARRASSING", 100, (bool success) =>
		{
		});
            }

            if (playerScore >= 30)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_IT_WASN_T_ALWAYS_SUCH_A_TOUGH_CROWD", 100, (bool success) =>
    {
    });
            }


            if (playerScore >= 40)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PULITZER_PRIZE", 100, (bool success) =>
  {
  });
            }

            if (playerScore >= 50)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_I_M_ON_FIRE_GOVERNOR", 100, (bool success) =>
    {
    });
            }
                 doubleCheck = false;
                
        }
    }
}
