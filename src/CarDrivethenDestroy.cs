/*
 * Drives a spawned car across the screen, rocking it by 3 degrees every 0.4 s, and destroys it
 * once it passes the far edge. Start picks the lane and direction from the spawn x. Update reads
 * the shared Gameplay.collided and Gameplay.mainCameraY values. A collision, or the camera
 * reaching y 3 or more, freezes the car and shows its fire.
 */
using UnityEngine;

public class CarDriveThenDestroy : MonoBehaviour {

	GameObject car;
	public GameObject fire;
	float speed = 0.025f;
	bool left;
	bool right;
	float rotateTimer;
	float rotateSlightly;

	void Start () {
		car = this.gameObject;
		fire.gameObject.SetActive(false);
		// A car spawned between -5 and 5 gets neither direction flag, so it never moves or gets
		// destroyed here.
		if(car.transform.position.x >= 5){
			car.transform.position = new Vector3(5.5f, -2.75f, -34f);
			car.transform.Rotate(0f,0f,0f);
			car.transform.localScale = new Vector3(0.185f, 0.185f, 1f);
			left = true;
			GetComponent<Renderer>().sortingOrder = 14;
		}
		if(car.transform.position.x <= -5){
			car.transform.position = new Vector3(-5.5f, -3.025f, -34f);
			car.transform.Rotate(0f, 180f, 0f);
			car.transform.localScale = new Vector3(0.24f, 0.24f, 1f);
			right = true;
			GetComponent<Renderer>().sortingOrder = 15;
		}
	}

	void Update () {
		rotateTimer += Time.deltaTime;
		if(rotateTimer > 0.4f && Gameplay.collided == false && Gameplay.mainCameraY < 3){
			if(rotateSlightly == 0){
				// The -3 and +3 degree tilts alternate, so the net rotation returns to zero every
				// two steps.
				car.transform.Rotate(0f,0f,-3f);
				rotateSlightly = 1;
				rotateTimer = 0;
			}else if(rotateSlightly == 1){
				car.transform.Rotate(0f,0f,3f);
				rotateSlightly = 0;
				rotateTimer = 0;
			}
		}
		if(SaveManager.audioEnabled == 0){
			car.GetComponent<AudioSource>().Stop();
		}
		if(Gameplay.collided == false && Gameplay.mainCameraY < 3){
			if(left == true){
				if(car.transform.position.x > -5){
					// Speed is 0.025 units per frame and is not scaled by deltaTime, so a
					// right-lane car starting at -5.5 reaches 5 after 420 frames.
					car.transform.position = new Vector3(car.transform.position.x - speed, car.transform.position.y, car.transform.position.z);
				}else{
					Destroy(car);
				}
			}
			if(right == true){
				if(car.transform.position.x < 5){
					car.transform.position = new Vector3(car.transform.position.x + speed, car.transform.position.y, car.transform.position.z);
				}else{
					Destroy(car);
				}
			}

		}else{
			fire.gameObject.SetActive(true);
		}

	}

}
