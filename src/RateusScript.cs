/*
 * Handles the buttons of a rate-us panel. Each one plays the root object's button sound and stores
 * the rateus preference: 1 after like, 0 after not now or bug report. It then saves it, logs the
 * click on Android and iOS only, and hides the panel. Like opens the store page, and bug report
 * sends a feedback mail first.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class RateusScript : MonoBehaviour 
{
	private AudioSource buttonSound;

	/// <summary>
	/// Binds to a symbol linked statically into the iOS player; SendFeedbackMail calls it only on
	/// iOS.
	/// </summary>
	[DllImport ("__Internal")]
	static extern void sendMail(string subject);



	void Start ()
	{
		// Every button handler plays this sound, so Start must run before any button is pressed.
		buttonSound = transform.root.gameObject.GetComponent<AudioSource>();
	}
	
	GameObject senderObj;
	
	
	public void showRateUs(GameObject sender_)
	{
		senderObj = sender_;
	}

	public void likeItButton_OnClickListener()
	{		
		buttonSound.Play();
		PlayerPrefs.SetInt("rateus", 1);
		PlayerPrefs.Save();
		// The market: scheme opens the Play Store app on Android.
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
				SelteMex.MelrovikAds.logScreen ("Like It Button Click");
		}
		
		gameObject.SetActive(false);		
	}
	
	public void notNowButton_OnClickListener()
	{
		buttonSound.Play();
		PlayerPrefs.SetInt("rateus", 0);
		PlayerPrefs.Save();
	

		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			SelteMex.MelrovikAds.logScreen ("Not Now Button Click");
		}
		
		gameObject.SetActive(false);
		
	}
	
	public void bugButton_OnClickListener()
	{
		buttonSound.Play();
		SendFeedbackMail();
		PlayerPrefs.SetInt("rateus", 0);
		PlayerPrefs.Save();

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			SelteMex.MelrovikAds.logScreen ("Bug Button Click ");
		}
		
		gameObject.SetActive(false);
	}
	

	public void SendFeedbackMail()
	{
		// On iOS the native symbol sends the mail; elsewhere the JNI call into the bundled Java
		// email plugin, which works on Android only.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			sendMail(AdNetworkID_Android.EMAIL_SUBJECT);
			return;
		}
		AndroidJavaClass activityClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject activityObject = activityClass.CallStatic<AndroidJavaObject>("instance");
		activityObject.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT , AdNetworkID_Android.PACKAGE_NAME , AdNetworkID_Android.EMAIL_VERSION , "production@studio.example");
		
	}
	
}
