/*
 * Swaps the square's sprite to materials once, on the first frame Gameplay.collided is true.
 */
using UnityEngine;

public class BaseBurn : MonoBehaviour {

	public SpriteRenderer square;
	public Sprite materials;
	private bool burnedOut = true;

	void Start () {
	
	}

	void Update () {
		if(Gameplay.collided){
			if(burnedOut == true){
				square.sprite = materials;
				burnedOut = false;
			}
		}
	}
}
