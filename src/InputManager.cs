/*
 * Turns clicks or touches into button actions. A press on a collider tagged Button enlarges it
 * slightly and remembers it. Releasing, or moving off the button, shrinks it back and sends its
 * name to GUIManager.ButtonPressed, so dragging off a held button still triggers it.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	public GUIManager guiManager;
	public bool useTouch;

	RaycastHit2D hit;
	Vector3 inputPos;
    /// <summary>
    /// A value of -1 lets the raycast hit every layer.
    /// </summary>
    public LayerMask mask = -1;
    Vector3 tempPos;
	Transform button;

	// Update is called once per frame
	void Update () {

		if(useTouch){
			GetTouches();
		}else{
			GetClicks();
		}
	}

	void GetClicks(){

		inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		inputPos.z = 0.0f;
		// A zero-direction ray 0.1 long acts as a point test for the collider under the pointer.
		hit = Physics2D.Raycast(inputPos,new Vector2( 0.0f, 0.0f), 0.1f, mask);

		if(Input.GetMouseButtonDown(0)){
			if(hit.collider!=null){
				if (!GUIManager.disableTouch)
				ButtonPressed(hit.transform);
			}else{

			}
		}else if(Input.GetMouseButton(0)){

			if(hit.collider==null && button){
				ButtonReleased();
			}
		}else if(Input.GetMouseButtonUp(0)){
			if(button){
				ButtonReleased();
			}
		}
	}

	void GetTouches(){

		foreach(Touch touch in Input.touches){
			
			inputPos = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
			inputPos.z = 0.0f;
			
			if(touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Canceled){
				hit = Physics2D.Raycast(inputPos,new Vector2( 0.0f, 0.0f), 0.1f, mask);
				
				// Checking !button stops a second touch from pressing another button while one is
				// held.
				if(hit.collider!=null && !GUIManager.disableTouch && !button){
					ButtonPressed(hit.transform);
				}else{
				}
				
			}else if(touch.phase == TouchPhase.Moved){
				hit = Physics2D.Raycast(inputPos,new Vector2( 0.0f, 0.0f), 0.1f, mask);
				if(hit.collider==null && button){
					ButtonReleased();
				}
			}else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
				if(button){
					ButtonReleased();
				}
				
			}
		}
	}

	void ButtonPressed(Transform b){

		if(b.tag!="Button")
			return;

		// ButtonPressed adds 0.015 to the x and y scale and ButtonReleased subtracts it, so each
		// press must pair with one release to restore the size.
		button = b.transform;
		tempPos = button.localScale;
		tempPos.x += 0.015f;
		tempPos.y += 0.015f;
		button.localScale = tempPos;
	}

	void ButtonReleased(){

		tempPos = button.localScale;
		tempPos.x -= 0.015f;
		tempPos.y -= 0.015f;
		button.localScale = tempPos;

		guiManager.ButtonPressed(button.gameObject.name);
		button = null;
	}
}
