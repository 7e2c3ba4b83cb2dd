/*
 * Runs the main menu scene. On wake it plays a loading animation over the loading screen's
 * children. Start keeps the MM object across scene loads and hides remove-ads when ads are already
 * removed. On later returns to the menu, Start may also request an interstitial. Buttons log an
 * event to the ads helper, then rate, open more apps, send feedback, invite, buy or restore
 * remove-ads, or load the play scene. The class passes itself to the purchase calls so
 * PurchaseSuccessful receives the result, and it forwards pause, resume and quit to the ads
 * helper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TorlaRa;
using SelteMex;

public class Main_Menu_Script : MonoBehaviour ,  IinAppPurchaseEvents 
{
	public GameObject RemoveAdsButton;

	public GameObject loadingScreenObject ;
	public GameObject RateDialog;
	public GameObject PlayButton;
	public GameObject RateButton;
	public GameObject MoreButton;
	public GameObject logo;

	public GameObject app_invite;
	public GameObject restore;
	
	public int random_loading_number;
	public int length_loading_game_object;


	public GameObject inAppSheet;

	void Awake()
	{		
		Time.timeScale = 1.0f;
		// Random.Range with int arguments excludes the maximum, so this is always 1 and the
		// animation runs one pass; raising the maximum adds passes.
		random_loading_number = Random.Range(1, 2); //making sure the loading screen shows atleast one time fully before turnig off.

		length_loading_game_object = loadingScreenObject.transform.childCount;
		StartCoroutine(loadScreenDisplay());
			
	}
	/// <summary>
	/// Each pass turns the children on in index order, 0.15 s apart, then turns them all off at
	/// once; with 4 children a pass takes 0.6 s before the whole screen is hidden.
	/// </summary>
	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive(true);

		for(int i = 0;i<random_loading_number;i++)
		{
			for(int k = 0 ; k< length_loading_game_object ; k++)
			{
				loadingScreenObject.transform.GetChild(k).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.15f);
			}
			
			for(int j = 0 ; j<length_loading_game_object ;j++)
			{
				loadingScreenObject.transform.GetChild(j).gameObject.SetActive(false);

			}
		}
		loadingScreenObject.SetActive(false);


	}
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(GameObject.Find("MM"));

		MelrovikAds.logScreen("Main Menu");
		
		if(MelrovikAds.areAllAdsRemoved() == true)
		{
			RemoveAdsButton.SetActive(false);
		}

		// once is false only on the game's first Start, so no interstitial is requested when the
		// menu first opens.
		if(once)
		{
			print("IN MAin menu ads");
		    // The flag is cleared below, so each time it is set to 1 the menu requests exactly one
		    // ad.
		    if(PlayerPrefs.GetInt("ChartBoastPart") == 1)
			{
				MelrovikAds.logScreen("In Back to main menu ads");

				// MM_Ad_Call alternates the placement name on each request, and PlayerPrefs keeps
				// whose turn it is across launches.
				if(PlayerPrefs.GetInt("MM_Ad_Call") == 0)
				{
					MelrovikAds.getInterestitial("MainMenu");
					Debug.Log("MM AD HZ");
					PlayerPrefs.SetInt("MM_Ad_Call" , 1);
				}
				else
				{
					MelrovikAds.getInterestitial("MainMenu1");
					Debug.Log("MM AD Unity");
					PlayerPrefs.SetInt("MM_Ad_Call" , 0);
				}
				
				PlayerPrefs.SetInt("ChartBoastPart" , 0);
			}

			
		}

		once = true;
	
	}

	public static bool once= false;
	public void FeedBackButtonClicked()
	{
		MelrovikAds.logScreen("User pressed feedback button generating feedback email");
		AndroidJavaClass activityClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject activityObject = activityClass.CallStatic<AndroidJavaObject>("instance");
		// Calls into the bundled Java email plugin through JNI, which exists only in Android
		// builds.
		activityObject.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT , AdNetworkID_Android.PACKAGE_NAME , AdNetworkID_Android.EMAIL_VERSION , "help@studio.example");

		HideRateDialog();
	}

	public void NotNowButtonClicked()
	{
		MelrovikAds.logScreen("User choose not give feedback");
		HideRateDialog();
	}

	void ShowRateDialog()
	{
		MelrovikAds.logScreen("Display rate dialoug");
		HideAll();
		RateDialog.SetActive(true);
	}

	void HideRateDialog()
	{
		ShowAll();
		RateDialog.SetActive(false);		
	}


	void HideAll()
	{
		PlayButton.SetActive(false);
		RateButton.SetActive(false);
		MoreButton.SetActive(false);
		RemoveAdsButton.SetActive(false);
		logo.SetActive(false);
		app_invite.SetActive(false);
		restore.SetActive(false);
	}

	/// <summary>
	/// Remove-ads is shown again only while ads are not removed, so a purchase made while the
	/// dialog was open keeps it hidden.
	/// </summary>
	void ShowAll()
	{
		app_invite.SetActive(true);
		PlayButton.SetActive(true);
		RateButton.SetActive(true);
		MoreButton.SetActive(true);
		logo.SetActive(true);
		restore.SetActive(true);

		if(MelrovikAds.areAllAdsRemoved() == false)
		{
			RemoveAdsButton.SetActive(true);
		}
		else
		{
			RemoveAdsButton.SetActive(false);
		}

	}

	public void rateUSButton()
	{
		MelrovikAds.logScreen("Rate us Cliked");
		Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	public void moreAppsButton()
	{
		MelrovikAds.logScreen("more apps us Cliked");
		Application.OpenURL("https://play.google.com/store/search?q=sample%20studio");
	}
	
	#region IN APP

	/// <summary>
	/// Called back through IinAppPurchaseEvents because this object was passed to PurchaseItem; Id
	/// is not checked, so any successful purchase reported here removes ads.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{ 
		MelrovikAds.logScreen("In App For Remove Ads PurchaseSuccessful");
		RemoveAdsButton.SetActive(false);
		MelrovikAds.removeAllAds();
	}	

	
	public void RemoveAdsButtonPressed()
	{
		MelrovikAds.logScreen("Remove ads button pressed");
		handlerIAPItem ("paraglider.stunts.remove.ads") ;
	}

	public void handlerIAPItem(string id)
	{		
		AndroidInAppPurchases.PurchaseItem(id,this);		
	}


	public void playButton()
	{
		// Loads the scene by name, so that name must be in the build settings.
		Application.LoadLevel("rikhsawselecion");
	}
	#endregion


	public void RestoreButtonClick()
	{		
		AndroidInAppPurchases.RestorePurchases(this);
	}


	void Update()
	{
		// Escape is the Android back key; here it only requests an exit ad.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			MelrovikAds.getExitAd("MainMenu");
		}

	}


	
	public void inviteFreinds()
	{
		MelrovikAds.logScreen("Inviting friends");
		MelrovikAds.sendAppInvite("Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT,"Hello I am playing this amazing new game made by Sample Studio. Come and join me");
	}


	void OnApplicationQuit()
	{	
		MelrovikAds.onApplicationQuit();
	}

	void OnApplicationPause(bool isPaused) 
	{
		MelrovikAds.onApplicationPause(isPaused);		
		// Unity has no resume message: the pause ending is the resume.
		onApplicationResume(isPaused);
	}

	void onApplicationResume(bool isPaused)
	{	
		if(isPaused == false)
		{
			MelrovikAds.onApplicationResume();
		}
	}
	
}
