/*
 * Animates a banana character. It reports an achievement as 100% complete when it appears. Once it
 * has fallen below world y -2.5, it is pinned upright at a fixed height and scale and cycles
 * through its dance frames.
 */
using UnityEngine;
using GooglePlayGames;

public class bananadance : MonoBehaviour {

	GameObject bananaObject;
	public SpriteRenderer banana;
	public Sprite[] bananaSprite;
	float flipTimer;
	bool flip;
	float number;
	
	// Use this for initialization
	void Start () 
	{
		bananaObject = gameObject;
		banana.sprite = bananaSprite[0];
		Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER_2", 100.0f,success => {});
	}
	
	// Update is called once per frame
	void Update () 
	{
		flipTimer += Time.deltaTime;
		if(bananaObject.transform.position.y < -2.5)
		{
			bananaObject.transform.localPosition = new Vector3(bananaObject.transform.localPosition.x,-2.588f,bananaObject.transform.localPosition.z);
			bananaObject.transform.localScale = new Vector3(0.085f,0.085f,0.085f);
			transform.rotation = Quaternion.Euler(0.0F, 0.0F, 0.0F);
			// flipTimer keeps running during the fall, so the first frame on the ground can flip
			// at once. After that the frames advance every 0.25 s in the order 0, 1, 2, 1, with
			// number as the step counter.
			if(flipTimer >= 0.25f)
			{
				flip = true;
			}
			if(flip == true)
			{
				if(number == 0)
				{
					banana.sprite = bananaSprite[0];
					number = 1;
				}
				else if(number == 1)
				{
					banana.sprite = bananaSprite[1];
					number = 2;
				}
				else if(number == 2)
				{
					banana.sprite = bananaSprite[2];
					number = 3;
				}
				else if(number == 3)
				{
					banana.sprite = bananaSprite[1];
					number = 0;
				}
				flipTimer = 0;
				flip = false;
			}
		}
	}
}
