using UnityEngine;

/// <summary>
/// The promo panel's picture. While visible it shows the other games' banners in turn, a few
/// seconds each; bannerGame is the one on show, which the Website button opens. Closing the panel
/// clears visible and stops the sequence.
/// </summary>
public class GifSequence : MonoBehaviour {

	public static int bannerGame;
	public static bool visible;
	/// <summary>
	/// One banner per game, in bannerGame order, so this needs five sprites.
	/// </summary>
	public Sprite[] bannerSprites;
	public float secondsEach = 3f;
	private SpriteRenderer banner;
	float timer;

	// Use this for initialization
	void Start () {
		banner = this.gameObject.GetComponent<SpriteRenderer>();
		visible = true;
		bannerGame = 0;
		banner.sprite = bannerSprites[bannerGame];
	}
	
	// Update is called once per frame
	void Update () {
		if(visible){
			timer += Time.deltaTime;
			if(timer > secondsEach){
				bannerGame = (bannerGame + 1) % bannerSprites.Length;
				banner.sprite = bannerSprites[bannerGame];
				timer = 0;
			}
		}
	}
}
