/*
 * Holds one AudioSource per sound category and plays clips on request, but only while sound is
 * enabled. Sound and music toggles are mirrored into SaveManager's persisted ints, where 1 means
 * on and any other value means off. Start is the only place the static Instance is assigned, and
 * it also reads the saved flags and starts the menu music. Collapse and splat effects rotate over
 * several sources and are rate-limited by two timers that Update advances. Turning sound off stops
 * every effect source but leaves both music sources playing; ChangeMusicState controls those.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public AudioSource musicPlayer;
    public AudioSource buttonPlayer;
    public AudioSource SirenPlayer;
    public AudioSource FirePlayer;
    public AudioSource BlockCollidePlayer;
    public AudioSource ScorePlayer;
    public AudioSource ScorePlayer2;
	public AudioSource SpawnBrickPlayer;
	public AudioSource GameMusicPlayer;
	public AudioSource CollapsePlayer1;
	public AudioSource CollapsePlayer2;
	public AudioSource CollapsePlayer3;
	public AudioSource CollapsePlayer4;
	public AudioSource WillhelmPlayer1;
	public AudioSource SplatPlayer1;
	public AudioSource SplatPlayer2;
	public AudioSource SplatPlayer3;
	public AudioSource CreepPlayer1;

    public AudioClip menuClickClip;
    public AudioClip siren;
    public AudioClip fireLoop;
    public AudioClip point;
    public AudioClip bong1;
    public AudioClip bong2;
    public AudioClip bong3;
    public AudioClip[] blockCollide;
    public AudioClip[] spawnBrick;
	public AudioClip[] collapse;
	public AudioClip willhelm;
	public AudioClip[] splat;
	public AudioClip creep;
	/// <summary>
	/// Index of the next source in the collapse (0 to 3) and splat (0 to 2) rotations, kept as
	/// floats and compared with exact whole values.
	/// </summary>
	float collapseRandom;
	float splatRandom;
	/// <summary>
	/// Seconds since the last collapse and the last splat. Update stops adding once a timer passes
	/// 1, which is enough because only the 0.2 s threshold is ever tested.
	/// </summary>
	float timer;
	float timer2;

    /// <summary>
    /// Assigned in Start, so the last AudioManager to run Start is the one other scripts reach.
    /// </summary>
    private static AudioManager instance;

    public bool audioEnabled;
    public bool musicEnabled;
    /// <summary>
    /// Last index picked for each clip array. The guards in PlayBlockCollide and PlaySpawnBrick
    /// read the element at the stored index, so element 0 must exist before the first call.
    /// </summary>
    int randChoice;
    int randChoice2;
	int randChoice3;
	int randChoice4;

    public static AudioManager Instance
    {
        get
        {
            return instance;
        }
    }

	// Use this for initialization
	void Start () {
        instance = this;
        // SaveManager keeps these flags as ints: 1 enables, any other value disables.
        if (SaveManager.audioEnabled == 1)
        {

            audioEnabled = true;

        }
        else
        {

            audioEnabled = false;

        }

        if (SaveManager.musicEnabled == 1)
        {

            musicEnabled = true;

            // Unity's Object-to-bool test skips a source that is unassigned or destroyed.
            if (musicPlayer)
            {

                musicPlayer.Play();

            }

        }
        else
        {

            musicEnabled = false;

        }

	
	}
	
	/// <summary>
	/// Flips audioEnabled, writes 0 or 1 back to SaveManager and persists it. Turning sound on
	/// starts nothing, so effects resume only with the next Play call.
	/// </summary>
	public void ChangeAudioState  () {

        if (audioEnabled)
        {

            audioEnabled = false;
            SaveManager.audioEnabled = 0;

            if (buttonPlayer)
            {

                buttonPlayer.Stop();

            }

            if (SirenPlayer)
            {

                SirenPlayer.Stop();

            }

            if (FirePlayer)
            {

                FirePlayer.Stop();

            }

            if (BlockCollidePlayer)
            {

                BlockCollidePlayer.Stop();

            }

            if (ScorePlayer)
            {

                ScorePlayer.Stop();

            }

            if (ScorePlayer2)
            {

                ScorePlayer2.Stop();

            }

            if (SpawnBrickPlayer)
            {

                SpawnBrickPlayer.Stop();

            }

            if (CollapsePlayer1)
            {

                CollapsePlayer1.Stop();

            }

            if (CollapsePlayer2)
            {

                CollapsePlayer2.Stop();

            }

            if (CollapsePlayer3)
            {

                CollapsePlayer3.Stop();

            }

            if (CollapsePlayer4)
            {

                CollapsePlayer4.Stop();

            }

            if (WillhelmPlayer1)
            {

                WillhelmPlayer1.Stop();

            }

            if (SplatPlayer1)
            {

                SplatPlayer1.Stop();

            }

            if (SplatPlayer2)
            {

                SplatPlayer2.Stop();

            }

            if (SplatPlayer3)
            {

                SplatPlayer3.Stop();

            }

            if (CreepPlayer1)
            {

                CreepPlayer1.Stop();

            }

        }
        else
        {

            audioEnabled = true;
            SaveManager.audioEnabled = 1;

        }

        SaveManager.SaveData();

    }

    /// <summary>
    /// Off stops both menu and game music. On restarts only musicPlayer; game music waits until
    /// Gameplay.RoundReset plays it when the saved flag is 1.
    /// </summary>
    public void ChangeMusicState()
    {

        if (musicEnabled)
        {

            musicEnabled = false;
            SaveManager.musicEnabled = 0;

            if (musicPlayer)
            {

                musicPlayer.Stop();

            }
            if (GameMusicPlayer)
            {

                GameMusicPlayer.Stop();

            }

        }
        else
        {

            musicEnabled = true;
            SaveManager.musicEnabled = 1;

            if (musicPlayer)
            {

                musicPlayer.Play();

            }

        }

        SaveManager.SaveData();

    }

	public void PlayMenuClick(){

        // Play methods test the clip, not the source, so a source must be assigned whenever its
        // clip is.
        if (menuClickClip && audioEnabled == true)
        {

            buttonPlayer.clip = menuClickClip;
            buttonPlayer.Play();

        }

    }

    public void PlaySiren()
    {

        if (siren && audioEnabled == true)
        {
            // For the siren a saved value of 0 means enabled, the reverse of the audio and music
            // flags.
            if (SaveManager.sirenEnabled == 0)
            {
                SirenPlayer.clip = siren;
                SirenPlayer.Play();
            }

        }

    }
    public void StopSiren()
    {

        if (SirenPlayer)
        {

            SirenPlayer.Stop();

        }

    }

    public void PlayFire()
    {

        if (fireLoop && audioEnabled == true)
        {

            FirePlayer.clip = fireLoop;
            FirePlayer.Play();

        }

    }
    public void StopFire()
    {

        if (FirePlayer)
        {

            FirePlayer.Stop();

        }

    }
    public void PlayBlockCollide()
    {

        if (blockCollide[randChoice] && audioEnabled == true)
        {

            // Integer Random.Range excludes its upper bound, so this picks from 0 to Length-1.
            randChoice = Random.Range(0, blockCollide.Length);

            BlockCollidePlayer.clip = blockCollide[randChoice];
            BlockCollidePlayer.Play();

        }

    }
    public void PlaySpawnBrick()
    {

        if (spawnBrick[randChoice2] && audioEnabled == true)
        {

            // Range(0, 2) returns only 0 or 1, so spawnBrick needs at least two clips and any clip
            // after the second is never played.
            randChoice2 = Random.Range(0, 2);

            SpawnBrickPlayer.clip = spawnBrick[randChoice2];
            SpawnBrickPlayer.Play();

        }

    }

    public void PlayPoint()
    {

        if (point && audioEnabled == true)
        {

            ScorePlayer.clip = point;
            ScorePlayer.Play();

        }

    }
    public void PlayBong1()
    {

        if (bong1 && audioEnabled == true)
        {
            // All three bongs share ScorePlayer2, so a new bong cuts off the one before it, while
            // point uses its own source and can overlap them.
            ScorePlayer2.clip = bong1;
            ScorePlayer2.Play();

        }

    }
    public void PlayBong2()
    {

        if (bong2 && audioEnabled == true)
        {
			ScorePlayer2.clip = bong2;
			ScorePlayer2.Play();

        }

    }
    public void PlayBong3()
    {

        if (bong3 && audioEnabled == true)
        {

            ScorePlayer2.clip = bong3;
			ScorePlayer2.Play();
        }

    }
	public void PlayCollapse()
	{
		
		// Four sources are used in rotation so overlapping collapses do not cut each other off.
		if (collapse [randChoice3] && audioEnabled == true && timer > 0.2f) 
		{
			// Calls arriving within 0.2 s of the last played collapse are dropped, not queued. For
			// example, a call at timer 0.25 plays on source 1 and resets timer, a call 0.1 s later
			// is ignored, and one 0.25 s after that plays on source 2.
			if (collapseRandom == 0)
			{
				randChoice3 = Random.Range(0, collapse.Length);
				CollapsePlayer1.clip = collapse[randChoice3];
				CollapsePlayer1.Play();
				collapseRandom = 1;
				timer = 0;
			}
		
			else if (collapseRandom == 1)
			{
				randChoice3 = Random.Range(0, collapse.Length);
                CollapsePlayer2.clip = collapse[randChoice3];
                CollapsePlayer2.Play();
				collapseRandom = 2;
				timer = 0;
			}

			else if (collapseRandom == 2)
			{
				randChoice3 = Random.Range(0, collapse.Length);
				CollapsePlayer3.clip = collapse[randChoice3];
				CollapsePlayer3.Play();
				collapseRandom = 3;
				timer = 0;
			}

			else if (collapseRandom == 3)
			{
				randChoice3 = Random.Range(0, collapse.Length);
                CollapsePlayer4.clip = collapse[randChoice3];
                CollapsePlayer4.Play();
				collapseRandom = 0;
				timer = 0;
			}
		}
	}
	public void PlayWillhelm()
	{

		if (willhelm && audioEnabled == true)
		{
			WillhelmPlayer1.clip = willhelm;
			WillhelmPlayer1.Play();
		}
	}
	public void PlaySplat()
	{


		// Same rotation over three sources, one per call.
		// Only splat[0] and splat[1] are used.
		if (timer2 > 0.2f)
		{
			// The audioEnabled test sits inside each branch, so with sound off neither the
			// rotation index nor timer2 changes.
			if (splatRandom == 0 && audioEnabled == true)
			{
				randChoice4 = Random.Range(0, 2);
				SplatPlayer1.clip = splat[randChoice4];
				SplatPlayer1.Play();
				splatRandom = 1;
				timer2 = 0;
			}

			else if (splatRandom == 1 && audioEnabled == true)
			{
				randChoice4 = Random.Range(0, 2);
				SplatPlayer2.clip = splat[randChoice4];
				SplatPlayer2.Play();
				splatRandom = 2;
				timer2 = 0;
			}


			else if (splatRandom == 2 && audioEnabled == true)
			{
				randChoice4 = Random.Range(0, 2);
				SplatPlayer3.clip = splat[randChoice4];
				SplatPlayer3.Play();
				splatRandom = 0;
				timer2 = 0;
			}
		}
	}

	public void PlayCreep()
	{
		
		if (creep && audioEnabled == true) 
		{
            CreepPlayer1.clip = creep;
			CreepPlayer1.Play	();
        }
    }
    /// <summary>
    /// Adds each frame's duration to both timers. The cap check keeps them from growing without
    /// limit, leaving them just above 1 second.
    /// </summary>
    public void Update()
    {
        if (timer <= 1)
        {
			timer = timer + Time.deltaTime;
        }
		if (timer2 <= 1)
		{
			timer2 = timer2 + Time.deltaTime;
		}
    }

}
