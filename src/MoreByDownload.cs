/*
 * Downloads an image once at start and, only when more than 5000 bytes arrived, sets it as the
 * moreBy object's main texture.
 */
using UnityEngine;
using System.Collections;

public class MoreByDownload : MonoBehaviour 
{	
	public GameObject moreBy;
	
	
	
	string url = "http://gameslist.studio.example/GamesListAndroid.png";
	
	IEnumerator Start()
	{
		WWW www = new WWW(url);
		yield return www;
	
		if(www.bytesDownloaded>5000)
		{
			moreBy.renderer.material.mainTexture = www.texture;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
}
