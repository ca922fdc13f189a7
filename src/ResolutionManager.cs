/*
 * Adapts the scene to the camera's aspect. Start picks one inspector-set factor for the known
 * aspect that matches, then multiplies the x scale of each toScale transform by it. It also
 * multiplies the world x position of each toReposition and toCenter transform by the same factor.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour {

	public Transform[] toScale;
	public Transform[] toReposition;
	public Transform[] toCenter;
	
	/// <summary>
	/// Inspector-set factors, one per matched aspect. An aspect that matches none falls back to
	/// 1.5.
	/// </summary>
	public float scale4x5;
	public float scale3x4;
	public float scale2x3;
	public float scale10x16;
	public float scale9x16;
	public float scale16x9;
	public float scale3x5;
	public float scaleNOOKTablet;
	public float scaleNOOKTablet2;
	float scaleFactor;

	
	// Use this for initialization
	void Start () {
		CalculateAspectRatio();
		foreach(Transform t in toScale){
			// Only x is multiplied, so objects stretch or spread horizontally while y and z keep
			// their values.
			t.localScale = new Vector3(t.localScale.x * scaleFactor,t.localScale.y,t.localScale.z);
		}
		
		foreach(Transform t in toReposition){
			t.position = new Vector3(t.position.x * scaleFactor,t.position.y,t.position.z);
		}
		foreach(Transform t in toCenter){
			t.position = new Vector3(t.position.x * scaleFactor,t.position.y,t.position.z);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Each aspect is matched within 0.01 (0.6660448 within 0.005, so that 0.6586621 reaches
	/// scale10x16), and the first match in this order wins.
	/// </summary>
	void CalculateAspectRatio(){
		// For example, an aspect of 0.752 misses 0.8003731 by 0.048 but is within 0.002 of 0.75,
		// so scale3x4 is used.
		if(Mathf.Abs(Camera.main.aspect - 0.8003731f) < 0.01f){
			scaleFactor = scale4x5;
		}else if (Mathf.Abs(Camera.main.aspect - 0.75f) < 0.01f){
			scaleFactor = scale3x4;
		}else if (Mathf.Abs(Camera.main.aspect - 0.6660448f) < 0.005f){
			scaleFactor = scale2x3;
		}else if (Mathf.Abs(Camera.main.aspect - 0.625f) < 0.01f){
			scaleFactor = scale10x16;
		}else if (Mathf.Abs(Camera.main.aspect - 0.5634328f) < 0.01f){
			scaleFactor = scale9x16;
		}else if (Mathf.Abs(Camera.main.aspect - 1.777778f) < 0.01f){
			// This is the only landscape-shaped value in the list, since every other value is
			// below 1.
			scaleFactor = scale16x9;
		}else if (Mathf.Abs(Camera.main.aspect - 0.6007463f) < 0.01f){
			scaleFactor = scale3x5;
		}else if (Mathf.Abs(Camera.main.aspect - 0.5858209f) < 0.01f){
			scaleFactor = scaleNOOKTablet;	//1024x600
		}else if (Mathf.Abs(Camera.main.aspect - 0.5391791f) < 0.01f){
			scaleFactor = scaleNOOKTablet2;
		}else if (Mathf.Abs(Camera.main.aspect - 0.6586621f) < 0.01f){
			scaleFactor = scale10x16;
		}else if (Mathf.Abs(Camera.main.aspect - 0.6486486f) < 0.01f){
			scaleFactor = scale3x5;
		}else{
			print("Aspect Ratio not found");
			scaleFactor = 1.5f;
		}
	}
}
