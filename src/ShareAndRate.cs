/*
 * Opens the Android share sheet with a fixed subject and store link through Java interop, and
 * opens the store page for rating.
 */
using UnityEngine;
using System.Collections;

public class ShareAndRate : MonoBehaviour
{
	private string subject = "Super game, enjoy :)";
	private string body = "http://play.google.com/store/apps/details?id=com.RalsaNia.BrickBreakerNewBoom";
	
	public void OnAndroidTextSharingClick()
	{
		StartCoroutine(ShareAndroidText());
	}
	
	private IEnumerator ShareAndroidText()
	{
		// Puts off the Java calls until the end of the current frame.
		yield return new WaitForEndOfFrame();

		// Builds a plain-text ACTION_SEND intent carrying the subject and text extras, wraps it in
		// a chooser titled "Share Via" and starts it from Unity's current activity. This works
		// only in an Android player.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");


		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);


		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call("startActivity", jChooser);
	}

	public void OniOSTextSharingClick(){

	}

	/// <summary>
	/// Opens the store's market URI, which needs a device that can handle that scheme.
	/// </summary>
	public void RateUs(){
		Application.OpenURL("market://details?id=com.RalsaNia.BrickBreakerNewBoom"); 
	}
}
