/*
 * Drives one dropped block. After its first contact it runs a three-beat flash countdown and, if
 * Gameplay.ableToDrop holds throughout, scores a point. Tilting too far or touching an EnemySquare
 * trigger sets the shared Gameplay.collided flag; after that the block falls loosely, later shows
 * a random burned sprite and plays collapse sounds on contact. It is destroyed once it leaves the
 * play area.
 */
using UnityEngine;

public class TipDetection : MonoBehaviour {

public GameObject clouds2;
float timer;
bool point;
public Sprite[] materials;
public SpriteRenderer square;
bool startFlash;
bool three;
bool two;
bool one;
bool cloudDestroy;
float cloudTimer;
float rotation;
bool burnedOut = true;
float droppedSoFar;
float burnTimer;
int burnDelay;
public GameObject correctDrop;

	// Use this for initialization
	void Start () 
	{
		square.sprite = materials[0];
		correctDrop.gameObject.SetActive(true);
		droppedSoFar = Gameplay.dropped;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This is the quaternion's z component, not degrees; for a pure Z rotation, a magnitude
		// above 0.3 means a tilt beyond about 35°.
		rotation = transform.rotation.z;
		if(rotation > 0.3f || rotation < -0.3f)
		{
			Gameplay.collided = true;
		}
		if(point == false && startFlash == true)
		{
			// timer advances before the checks. The flashes fall in the 0–0.1, 0.5–0.6 and 1.1–1.2
			// s windows with three, two and one bongs, and a single frame longer than a window can
			// step over it.
			if(timer <= 30)
			{
				timer += Time.deltaTime;
			}
			if(timer >= 0 && timer < 0.1f && Gameplay.ableToDrop == true && three == false)
            {
				square.sprite = materials[1];
				correctDrop.gameObject.SetActive(false);
				AudioManager.Instance.PlayBong3();
				three = true;
			}
			if(timer >= 0.1f && timer < 0.5f && Gameplay.ableToDrop == true)
			{
				square.sprite = materials[0];
				correctDrop.gameObject.SetActive(true);
			}
			if(timer >= 0.5f && timer < 0.6f && Gameplay.ableToDrop == true && two == false)
			{
				square.sprite = materials[1];
				correctDrop.gameObject.SetActive(false);
				AudioManager.Instance.PlayBong2();
				two = true;
			}
			if(timer >= 0.6f && timer < 1f && Gameplay.ableToDrop == true)
			{
				square.sprite = materials[0];
				correctDrop.gameObject.SetActive(true);
			}
			if(timer >= 1.1f && timer < 1.2f && Gameplay.ableToDrop == true && one == false)
			{
				square.sprite = materials[1];
				correctDrop.gameObject.SetActive(false);
				AudioManager.Instance.PlayBong1();
				one = true;
			}
			else if(timer >= 1.2f && Gameplay.ableToDrop == true)
			{
				square.sprite = materials[2];
				correctDrop.gameObject.SetActive(true);
				clouds2.gameObject.SetActive(true);
				cloudDestroy = true;
				Gameplay.playerScore++;
				Gameplay.doubleCheck = true;
				AudioManager.Instance.PlayPoint();
				renderer.sortingOrder = 6;
				rigidbody.drag = 3;
				rigidbody.mass = 1;
				point = true;
			}
		}
		if(cloudDestroy == true)
		{
			cloudTimer += Time.deltaTime;
			if(cloudTimer>1)
			{
				Destroy(clouds2);
			}
        }
		if(Gameplay.collided == true)
		{
			rigidbody.drag = 0.25f;
			rigidbody.mass = 1;
			if(burnedOut == true)
			{
				if(burnTimer < 6)
				{
					if(burnTimer == 0)
					{
						burnDelay = Random.Range(0,5);
					}
					burnTimer += Time.deltaTime;
					// Integer Range(0,5) gives 0–4 s, drawn once. Setting burnTimer to 6 makes the
					// burned sprite, materials[3] to [5], happen once.
					if(burnTimer > burnDelay)
					{
						square.sprite = materials[Random.Range(3,6)];
						correctDrop.gameObject.SetActive(false);
						burnTimer = 6;
						burnedOut = false;
					}
				}
			}
		}
		if(Gameplay.collided == false && point == true)
		{
			// Damping grows as Gameplay.dropped rises past the value recorded in Start. With 4
			// drops since then, drag is 0.75×4+3 = 6 and mass is 0.04+0.1 = 0.14. This also
			// replaces the mass of 1 set when scoring, from that same frame on.
			rigidbody.drag = (Gameplay.dropped - droppedSoFar) * 0.75f + 3;
			rigidbody.mass = (Gameplay.dropped - droppedSoFar) * 0.01f + 0.1f;
		}
		if(transform.position.x <= -10 || transform.position.x >= 10 || transform.position.y <= -4)
		{
			Destroy(gameObject);
		}
	}
					
	void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.tag == "EnemySquare")
		{
			Gameplay.collided = true;
		}
	}
	
	void OnCollisionEnter (Collision collision) 
	{
		if(Gameplay.collided == false)
		{
			AudioManager.Instance.PlayBlockCollide();
			// timer and the three, two and one flags are never reset, so later hits replay the
			// sound but do not restart the countdown.
			startFlash = true;
		}
		else
		{
			AudioManager.Instance.PlayCollapse();
		}
	}
}
