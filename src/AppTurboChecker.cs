/*
 * On Awake, asks an Android Java helper, passing the current Unity activity, whether the unlock
 * applies; if so, shows thanks, marks ads removed in PlayerPrefs and SaveManager, saves both, then
 * destroys itself.
 */
using UnityEngine;

public class AppTurboChecker : MonoBehaviour 
{
	public GameObject thanks;
	
	void Awake()
	{
		if (IsAppTurboActivated())
		{
			thanks.gameObject.SetActive(true);
			PlayerPrefs.SetInt("WasAdsRemoved", 1);
			SaveManager.adsRemoved = 1;
			SaveManager.SaveData();
			PlayerPrefs.Save();
			// Runs only after both saves, so the unlock is stored first.
			Destroy(gameObject);
		}	
	}
	
	public bool IsAppTurboActivated()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject thisObj = new AndroidJavaObject("com.alnenex.projectj.AppturboUnlockTools");
		
		return thisObj.CallStatic<bool>("isAppturboUnlockable", new object[] { activity });
	}	
	
}
