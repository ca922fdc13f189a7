/*
 * Spawns a random person prefab at this object's position at random 2 to 7 second intervals, only
 * while Gameplay.mainCameraY is below 3.
 */
using UnityEngine;

public class PersonSpawner : MonoBehaviour {

public GameObject[] people;
float timer;
int spawnTime;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer += Time.deltaTime;
		// spawnTime starts at 0, so the first spawn happens on the first eligible frame.
		if(timer > spawnTime && Gameplay.mainCameraY < 3)
		{
			int personNumber = Random.Range(0,100);
			// Range(0,100) yields 0 to 99, so only 99 passes: a 1 in 100 chance of a special
			// person from indices 9 to 12, otherwise one from 0 to 8.
			if(personNumber > 98)
			{
				int specialIndex = Random.Range(9,13);
				Instantiate(people[specialIndex],new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z),Quaternion.identity);
				spawnTime = Random.Range(2,8);
				timer = 0;
			}
			else
			{
				int normalIndex = Random.Range(0,9);
				Instantiate(people[normalIndex],new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z),Quaternion.identity);
				spawnTime = Random.Range(2,8);
				timer = 0;
			}
		}
	}
}
