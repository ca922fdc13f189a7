/*
 * Gives a building window a random look at start. Once Gameplay.gameOn turns false it burns the
 * window: certain sprites first spawn one or two person prefabs at the window, some with a scream
 * sound or an achievement step. Start picks the look and Update reads it back by comparing the
 * current sprite with windowType entries, so the indices in both methods must stay in step.
 */
#pragma warning disable 219
using UnityEngine;


using GooglePlayGames;

public class WindowDecision : MonoBehaviour {

private SpriteRenderer windowActive;
public Sprite[] windowType;
public Sprite[] normalWindow;
public Sprite windowBurned;
private int randomDecision;
public GameObject[] person;

	// Use this for initialization
	void Start () 
	{	
		windowActive = GetComponent<SpriteRenderer>();
		// Range(0,1000) gives 0 to 999: 0–400 picks a plain window (401 in 1000), 401–750 picks
		// windowType 0–2 (35%), 751–990 picks 4–15 (24%) and 991–999 picks 16–19 (0.9%). A
		// SaveManager.slender value of 3 overrides all of this with windowType[17].
		randomDecision = Random.Range(0,1000);
		if(SaveManager.slender == 3)
		{
			windowActive.sprite = windowType[17];
		}
		else if(randomDecision <= 400)
		{
			windowActive.sprite = normalWindow[Random.Range(0,2)];
		}
		else if(randomDecision > 400 && randomDecision <= 750)
		{
			windowActive.sprite = windowType[Random.Range(0,3)];
		}
		else if(randomDecision > 750 && randomDecision <= 990)
		{
			windowActive.sprite = windowType[Random.Range(4,16)];
		}
		else if(randomDecision > 990)
		{
			int p = Random.Range(16,20);
			windowActive.sprite = windowType[p];
		}
	}		
	
	// Update is called once per frame
	void Update () 
	{
		if(Gameplay.gameOn == false)
		{
			// Sprites compare by reference to the assigned asset, so if two windowType slots hold
			// the same sprite the earlier branch wins. Swapping in windowBurned is what stops a
			// spawn from repeating on later frames. Sprites 9 to 13 play the PlayWillhelm sound
			// and spawn person[0] to person[4] in turn.
			if(windowActive.sprite == windowType[9])
			{
				AudioManager.Instance.PlayWillhelm();
				Instantiate(person[0],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[10])
			{
				AudioManager.Instance.PlayWillhelm();
				Instantiate(person[1],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[11])
			{
				AudioManager.Instance.PlayWillhelm();
				Instantiate(person[2],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[12])
			{
				AudioManager.Instance.PlayWillhelm();
				Instantiate(person[3],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[13])
			{
				AudioManager.Instance.PlayWillhelm();
				Instantiate(person[4],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[4])
			{
				// Sprites 4 and 5 add one step to a Play Games achievement, ignore the callback
				// result, and spawn person[5] or person[6].
				PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_1",1,success=> {});
				Instantiate(person[5],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[5])
			{
				PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_1",1,success=> {});
				Instantiate(person[6],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[15])
			{
				// Sprite 15 spawns two people at once; sprites 16 to 19 map to person[9] to
				// person[12], with no sound.
				Instantiate(person[7],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
                Instantiate(person[8],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[16])
			{
                Instantiate(person[9],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[17])
			{
                Instantiate(person[10],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[18])
			{
				Instantiate(person[11],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else if(windowActive.sprite == windowType[19])
			{
				Instantiate(person[12],new Vector3(transform.position.x,transform.position.y,-5),Quaternion.identity);
				windowActive.sprite = windowBurned;
			}
			else
			{
				// Any other sprite, including the plain windows, just burns.
				windowActive.sprite = windowBurned;
			}
		}
	}
}
