/*
 * Spawns a random car prefab at this object's position after a random wait of 2 to 4 whole
 * seconds. Spawning pauses while Gameplay.mainCameraY is 3 or more.
 */
using UnityEngine;

public class CarSpawner : MonoBehaviour {

	public GameObject[] cars;
	float timer;
	int spawnTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer > spawnTime){
			if(Gameplay.mainCameraY < 3){
				int numberSelector;
				// The integer Range excludes 5, giving indices 0 to 4, so cars must hold at least
				// five prefabs.
				numberSelector = Random.Range(0, 5);
				Instantiate(cars[numberSelector], new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
				spawnTime = Random.Range(2, 5);
				timer = 0;
			}
		}
	}
}
