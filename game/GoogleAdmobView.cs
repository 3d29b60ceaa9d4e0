/*
 * Shows or hides an AdMob banner through native functions linked into the player, skipping both
 * calls in the macOS editor.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class GoogleAdmobView {
	/// <summary>
	/// "__Internal" binds to symbols linked into the app binary itself.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _showAdMob();
	
	[DllImport ("__Internal")]
	private static extern void _hideAdMob();
	
	public static void showAdmob() {
		if(Application.platform != RuntimePlatform.OSXEditor) {
			_showAdMob();
		}
	}
	
	public static void hideAdmob() {
		if(Application.platform != RuntimePlatform.OSXEditor) {
			_hideAdMob();
		}
	}
}
