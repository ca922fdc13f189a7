using UnityEngine;

public class SetBestScore : MonoBehaviour {

	public TextMesh bestScoreText;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This is refreshed every frame, so the text follows SaveManager.bestScore without any
		// event.
		bestScoreText.text = SaveManager.bestScore.ToString();
	}
}
