/*
 * Moves a spawned person across the street: it snaps to a fixed start on the side it spawned
 * beyond, wobbles while walking, and is destroyed past the far edge. Once Gameplay.collided is
 * true it shows the scared sprite and runs back and forth at 2.5 times speed with a faster wobble,
 * and it is not destroyed while that flag stays set. Walking pauses while Gameplay.mainCameraY is
 * 3 or more.
 */
using UnityEngine;

public class PersonWalkThenDestroy : MonoBehaviour {

private GameObject person;
float speed = 0.0065f;
public SpriteRenderer currentPerson;
public Sprite personScared;
bool left;
bool right;
float rotateSlightly;
float rotateTimer;
float screamTimer;
float runTime;

	// Use this for initialization
	void Start () 
	{
		person = gameObject;
		// A spawn at x 5 or more restarts at x 3.4 and walks left. A spawn at x -5 or less is
		// mirrored by the 180° Y rotation, drawn larger and in front (order 18 against 13). A
		// spawn between -5 and 5 sets neither flag, so it only wobbles.
		if(person.transform.position.x >= 5)
		{
			person.transform.position = new Vector3 (3.4f,-2.579f,-34);
			person.transform.Rotate(0,0,0);
			person.transform.localScale = new Vector3(0.065f,0.065f,1);
			left = true;
			renderer.sortingOrder = 13;
		}
		if(person.transform.position.x <= -5)
		{
			person.transform.position = new Vector3 (-3.4f,-3.111f,-34);
			person.transform.Rotate(0,180,0);
			person.transform.localScale = new Vector3(0.1f,0.1f,1);
			right = true;
			renderer.sortingOrder = 18;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		rotateTimer += Time.deltaTime;
		if(rotateTimer > 0.4f && Gameplay.collided == false && Gameplay.mainCameraY < 3)
		{
			// rotateSlightly toggles between 0 and 1, so the person tilts -5° and then back +5°,
			// one step every 0.4 s.
			if(rotateSlightly == 0)
			{
				transform.Rotate(0,0,-5);
				rotateSlightly = 1;
				rotateTimer = 0;
			}
			else if(rotateSlightly == 1)
			{
				transform.Rotate(0,0,5);
				rotateSlightly = 0;
				rotateTimer = 0;
			}
		}
		if(Gameplay.collided == true)
		{
			currentPerson.sprite = personScared;
			// screamTimer is 0 on the first scared frame and right after each turn, so each leg of
			// the run draws a new length.
			if(screamTimer == 0)
			{
				runTime = Random.Range(1f,5f);
			}
			screamTimer += Time.deltaTime;
			if(rotateTimer > 0.2f)
			{
				if(rotateSlightly == 0)
				{
					transform.Rotate(0,0,-5);
					rotateSlightly = 1;
					rotateTimer = 0;
				}
				else if(rotateSlightly == 1)
				{
					transform.Rotate(0,0,5);
					rotateSlightly = 0;
					rotateTimer = 0;
				}
			}
			if(left == true)
			{
				// Each run lasts one 1–5 s draw. Movement is per frame: 0.0065 × 2.5 ≈ 0.016 units.
				if(screamTimer < runTime)
				{
					person.transform.position = new Vector3(person.transform.position.x - speed * 2.5f,person.transform.position.y,person.transform.position.z);
				}
				else
				{
					left = false;
					right = true;
					screamTimer = 0;
				}
			}
			// When the left leg ends, this block runs in the same frame with screamTimer at 0, so
			// the person steps right at once.
			if(right == true)
			{
				if(screamTimer < runTime)
				{
					person.transform.position = new Vector3(person.transform.position.x + speed * 2.5f,person.transform.position.y,person.transform.position.z);
				}
				else
				{
					right = false;
					left = true;
					screamTimer = 0;
				}
			}
		}
		if(Gameplay.collided == false && Gameplay.mainCameraY < 3)
		{
			if(left == true)
			{
				if(person.transform.position.x > -5)
				{
					person.transform.position = new Vector3(person.transform.position.x - speed,person.transform.position.y,person.transform.position.z);
				}
				else
				{
					Destroy(person);
				}
			}
			if(right == true)
			{
				if(person.transform.position.x < 5)
				{
					person.transform.position = new Vector3(person.transform.position.x + speed,person.transform.position.y,person.transform.position.z);
				}
				else
				{
					Destroy(person);
				}
			}
		}
	}
}
