/*
 * Plays the creep sound on spawn. After 3 seconds it reports achievement progress, shows the
 * explosion and spawns creepexplode. It then grows the explosion by speed each frame and destroys
 * itself once the explosion's y scale passes 2.5.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CreeperExplode : MonoBehaviour {

	float timer;
	public GameObject explosion;
	public float speed;
	bool grow;
	public GameObject creepexplode;

	// Use this for initialization
	void Start () {
		AudioManager.Instance.PlayCreep();
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < 5){
			timer += Time.deltaTime;
		}
		if (timer >= 3 && grow == false){
			Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {
			});
			grow = true;
			explosion.gameObject.SetActive(true);
			explosion.transform.localPosition = new Vector3(explosion.transform.localPosition.x, explosion.transform.localPosition.y, 0f);
			Instantiate(creepexplode, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Quaternion.identity);
			// Pinning timer at 5 stops further counting, and grow keeps this branch from running
			// again.
			timer = 5;
			
		}
		if(grow){
			explosion.transform.localScale = new Vector3(explosion.transform.localScale.x + speed, explosion.transform.localScale.y + speed, explosion.transform.localScale.z + speed);
		}
		if(explosion.transform.localScale.y > 2.5f){
			Destroy(this.gameObject);
		}
	}
}
