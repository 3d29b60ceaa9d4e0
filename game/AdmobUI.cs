/*
 * Shows or hides the banner ad by getting the current Unity Android activity through the Java
 * bridge and calling its showAdmob or hideAdmob method by name.
 */
using UnityEngine;

public class AdmobUI : MonoBehaviour {

	public static void ShowAdmob(){
		//安卓
		AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
		ajo.Call ("showAdmob");
	}
	
	public static void HideAdmob(){
		//安卓
		AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
		ajo.Call ("hideAdmob");
	}
}
