using UnityEngine;

public class FireScript : MonoBehaviour {
	
	private SpriteRenderer fire;
	public Sprite[] fireTextures;
	float timer;
	float timer2;
	float fireDelay;
	
	// Use this for initialization
	void Start () {
		fire = this.gameObject.GetComponent<SpriteRenderer>();
		fire.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Gameplay.fireOn){
			timer += Time.deltaTime;
			// A new threshold is drawn each frame, so flicker intervals vary around 0.4 to 0.6 s.
			if(timer > Random.Range(0.4f, 0.6f)){
				if(fire.sprite == fireTextures[1]){
					fire.sprite = fireTextures[0];
				}else{
					fire.sprite = fireTextures[1];
				}
				timer = 0;
			}
			if(timer2 == 0){
				fireDelay = Random.Range(0.25f, 10f);
			}
			timer2 += Time.deltaTime;
			// The fire appears at a random moment, drawn once, up to 10 s after fireOn.
			if(timer2 > fireDelay){
				if(Gameplay.maxFires < 50){
					fire.enabled = true;
					this.gameObject.tag = "FireActive";
				}
			}
		}else{
			// Turning fireOn off resets visibility, tag and both timers.
			fire.enabled = false;
			this.gameObject.tag = "Fire";
			timer = 0;
			timer2 = 0;
		}
	}
}
