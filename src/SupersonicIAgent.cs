/// <summary>
/// Lists the calls an ad agent exposes: lifecycle hooks, age and gender, and init, show and
/// availability checks for rewarded video, interstitials and the offerwall.
/// </summary>
public interface SupersonicIAgent {
	
	// lifecycle events
	void start();
	void onResume();
	void onPause();
	
	// Demographic parameters
	void setAge(int age);
	void setGender(string gender);
	
	// Rewarded Video
	
	void initRewardedVideo(string userId);
	
	void showRewardedVideo();
	
	bool isRewardedVideoAvailable();

	// Interstitial
	
	void initInterstitial(string userId);
	
	void showInterstitial();
	
	bool isInterstitialAdAvailalbe();
	
	// Offerwall
	
	void initOfferwall(string userId);
	
	void showOfferwall();
	
	bool isOfferwallAvailable();
	
	void getOfferwallCredits();

	
}
