/*
 * Launches a spawned figure with an upward push, a random integer sideways push from -10 to 9, a
 * random angle and a per-frame spin from -2 to 1 degrees. When it hits an object tagged Road, it
 * plays a splat, stops spinning, lies at 90 degrees and moves to z 0.
 */
using UnityEngine;

public class PersonFall : MonoBehaviour {

	float fallingTurn;
	bool falling = true;
	// Use this for initialization
	void Start () {
	
		transform.rigidbody.AddForce(transform.up * 10f);
		transform.rigidbody.AddForce(transform.right * Random.Range(-10,10));
		transform.Rotate(0,0,Random.Range(0,360));
		fallingTurn = Random.Range(-2,2);
	}
	
	// Update is called once per frame
	void Update () {
		if(falling){
			transform.Rotate(0,0,fallingTurn);
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag == "Road"){
			AudioManager.Instance.PlaySplat();
			falling = false;
			transform.rotation = Quaternion.Euler(0, 0, 90);
			transform.position = new Vector3(transform.position.x,transform.position.y,0f);
		}
	}
}
