/*
 * Runs one gameplay level scene. It shows the vehicle body chosen earlier and plays a short
 * loading animation with the control buttons hidden. It then shows a per-level objective dialog,
 * and the dialog's OK button releases the vehicle and brings the controls back. During play it
 * handles camera switching, pause and resume, a horn cooldown, a respawn point refreshed every 20
 * seconds, and the back key. The fail, crash and complete dialogs share one flag, so only the
 * first of them runs; each one freezes time, silences the level sound objects, may request an
 * interstitial, and completion also advances saved unlock progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
public class GamePlay_Script :MonoBehaviour {
	/// <summary>
	/// Scene references set in the Inspector. gp_1 to gp_3 are the control groups that are always
	/// hidden and shown together, and the three cameras form the cycle used by
	/// change_camera_prespective.
	/// </summary>
	public GameObject objective_dailoug,gp_1,gp_2,gp_3,main_camera,second_camera,third_camera,loading_screen,pause_dailoug,level_fail,level_carashed,level_complete,select_Controls;
	private GameObject GP_sound;
	/// <summary>
	/// Set by the first of the fail, crash or complete dialogs; it turns the other two into no-ops
	/// for the rest of the scene.
	/// </summary>
	public bool level_complete_or_fail_event;
	/// <summary>
	/// Limits showAds to one interstitial request per scene load.
	/// </summary>
	public bool displayAdsOnce;
	public bool using_trafficSystem;
	/// <summary>
	/// Number of passes the loading animation makes over the loading screen's children; Awake sets
	/// it to 1 or 2.
	/// </summary>
	public int random_loading_number;
	public int length_loading_game_object;
	/// <summary>
	/// Starts as an empty array rather than null, so the loops in pause and resume simply do
	/// nothing until loading fills it.
	/// </summary>
	AudioListener[] audio = new AudioListener[0];
	TrafficSystemVehicle[] tsv;
	/// <summary>
	/// Copied into each traffic vehicle's my_car_name when loading ends, but only if
	/// using_trafficSystem is set.
	/// </summary>
	public string my_vehicle_tag;
	/// <summary>
	/// Inspector switches: Update clears each one before opening the matching dialog, so setting it
	/// once fires exactly one dialog call.
	/// </summary>
	public bool test_fail,test_complete;
	public GameObject TukTuk,Traffic;
	public GameObject body1,body2,body3;
	public GameObject Audio;
	/// <summary>
	/// Last recorded vehicle position. Wait_for_spwan overwrites it every 20 seconds of scaled
	/// time, and Respwan moves the vehicle back to it.
	/// </summary>
	public Vector3 SpwanPoint;
	/// <summary>
	/// Activates the body matching rikshawSelection.Body_no of 0, 1 or 2; any other value activates
	/// none. Awake makes the same choice.
	/// </summary>
	void OnEnable()
	{
		if(rikshawSelection.Body_no==0)
		{
			body1.SetActive(true);
		}
		else if(rikshawSelection.Body_no==1)
		{
			body2.SetActive(true);
		}
		else if(rikshawSelection.Body_no==2)
		{
			body3.SetActive(true);		
		}
	
	}
	void Awake()
	{
		if(rikshawSelection.Body_no==0)
		{
			body1.SetActive(true);
		}
		else if(rikshawSelection.Body_no==1)
		{
			body2.SetActive(true);
		}
		else if(rikshawSelection.Body_no==2)
		{
			body3.SetActive(true);		
		}
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		SelteMex.MelrovikAds.logScreen("User started playing : "+Application.loadedLevelName);
		SelteMex.MelrovikAds.destroyBanners ();
		// Random.Range with int bounds excludes the upper bound, so this gives 1 or 2 animation
		// passes.
		random_loading_number=UnityEngine.Random.Range(1,3);
		// The child count is read once here; the loading coroutine indexes children 0 through this
		// count minus one.
		length_loading_game_object=loading_screen.transform.childCount;
		// Time scale is global and survives scene loads, so play is forced back to normal speed
		// here whatever an earlier scene left it at.
		Time.timeScale=1f;
		GP_sound=GameObject.Find ("GP").gameObject;
		// Starts the loading sequence, which ends by opening the objective dialog.
		StartCoroutine(loadingScreen());
	}
	/// <summary>
	/// Swaps the control-selection image to the sprite loaded from Resources under the name 1; the
	/// next method does the same with 2.
	/// </summary>
	public void Change_sprite_of_controlbuttons1()
	{
		select_Controls.GetComponent<Image>().sprite=Resources.Load("1",typeof(Sprite))as Sprite;
	}
	public void Change_sprite_of_controlbuttons2()
	{
		select_Controls.GetComponent<Image>().sprite=Resources.Load("2",typeof(Sprite))as Sprite;
	}
	void Start () {
		SelteMex.MelrovikAds.destroyBanners ();
		// Banners are removed once more half a second later, in addition to the calls in Awake and
		// just above.
		StartCoroutine (destory_all_type_of_banners());
		// Starts the respawn-point recorder, which keeps rescheduling itself for the life of this
		// object.
		StartCoroutine (Wait_for_spwan ());
	}
	IEnumerator destory_all_type_of_banners()
	{
		SelteMex.MelrovikAds.destroyBanners ();
		yield return new WaitForSeconds (0.5f);
		SelteMex.MelrovikAds.destroyBanners ();
	}
	// Update is called once per frame
	void Update () {
		// Once a fail, crash or complete dialog is up, the back key no longer pauses, so resume
		// cannot start play again behind it.
		if(Input.GetKeyDown(KeyCode.Escape) && !level_complete_or_fail_event){

			pause_game_play();
		}
		if(test_fail)
		{
			test_fail=false;
			level_fail_dailoug();
		}
		if(test_complete)
		{
			test_complete=false;
			level_complete_dailoug();
		}
	}
	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive(false);
		gp_2.SetActive(false);
		gp_3.SetActive(false);
	}
	public void show_all_game_play_buttons()
	{
		gp_1.SetActive(true);
		gp_2.SetActive(true);
		gp_3.SetActive(true);
	}
	IEnumerator loadingScreen()
	{
		// Controls stay hidden through loading and the objective dialog; they come back only after
		// OK is pressed and its 0.3 second delay passes.
		hide_all_game_play_buttons();
		loading_screen.SetActive (true);
		// Each pass lights the children one by one at 0.1 s apiece, then hides them all. For
		// example, 5 children and 2 passes take about 1 second.
		for(int i=0;i<random_loading_number;i++)
		{
			for(int j=0;j<length_loading_game_object;j++)
			{
				loading_screen.transform.GetChild(j).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.1f);
			}
			for(int j=0;j<length_loading_game_object;j++)
			{
				loading_screen.transform.GetChild(j).gameObject.SetActive(false);
			}
		}
		if(using_trafficSystem)
		{
			tsv=FindObjectsOfType(typeof(TrafficSystemVehicle))as TrafficSystemVehicle[];
			
			 foreach(TrafficSystemVehicle til in tsv)
				{
					til.my_car_name=my_vehicle_tag;
				}
		}
		// The listeners are cached here for pause and resume; a pause before this mutes none, and a
		// listener created later is not muted by pause.
		audio=FindObjectsOfType(typeof(AudioListener))as AudioListener[];
		loading_screen.SetActive(false);
		display_objective_dailoug ();
	}

	void display_objective_dailoug ()
	{
		objective_dailoug.SetActive (true);
		objective_text ();
	}
	/// <summary>
	/// Writes the objective for Level1 through Level9 into the Text on the dialog's first
	/// grandchild; any other scene name leaves the text as authored in the scene.
	/// </summary>
	void objective_text()
	{
		if(Application.loadedLevelName=="Level1")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Pick up the passenger and drop them to the destination";
		}
		if(Application.loadedLevelName=="Level2")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Hurry up!! Passenger is waiting pick up and drop her to the destination";
		}
		if(Application.loadedLevelName=="Level3")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Drive Carefully on dangerous roads, Pick up the passenger and drop them to the destination";
		}
		if(Application.loadedLevelName=="Level4")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="you are short off fuel make a hurry!! Pick up the passenger and drop them to the destination";
		}
		if(Application.loadedLevelName=="Level5")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Heavy traffic on road drive carefully, Drop passenger to her destination";
		}
		if(Application.loadedLevelName=="Level6")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Hurry Up!! you are short off fuel, Drive fast to pick the passenger";
		}
		if(Application.loadedLevelName=="Level7")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Drive Carefully on dangerous roads, Pick up the passenger and drop them to the destination";
		}
		if(Application.loadedLevelName=="Level8")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="Heavy traffic on road drive carefully, Drop passenger to her destination";
		}
		if(Application.loadedLevelName=="Level9")
		{
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="you are short off fuel make a hurry!! Pick up the passenger and drop them to the destination";
		}
	}
	/// <summary>
	/// Closes the objective dialog and begins play after a 0.3 second delay.
	/// </summary>
	public void Ok_dailoug_pressed()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		objective_dailoug.SetActive (false);
		StartCoroutine (disable_game_play_buttons_on_start(0.3f));
	}
	/// <summary>
	/// Messages Destination1 and waits. It then turns off kinematic on the vehicle so physics moves
	/// it, enables traffic only on Level3 and Level7, and shows the controls.
	/// </summary>
	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		GameObject.Find("Destination1").SendMessage("Start_Corutine");
		yield return new WaitForSeconds(disable_time);
		TukTuk.rigidbody.isKinematic=false;
		if(Application.loadedLevelName=="Level3"||Application.loadedLevelName=="Level7")
		{
			Traffic.SetActive(true);
		}
		show_all_game_play_buttons();
	}
	/// <summary>
	/// Cycles main, second, third, then back to main, with each press leaving exactly one camera
	/// active. If none is active, nothing changes.
	/// </summary>
	public void change_camera_prespective()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		if(main_camera.activeSelf)
		{
			main_camera.SetActive(false);
			second_camera.SetActive(true);
			third_camera.SetActive(false);		
		}
		else if(second_camera.activeSelf)
		{

			main_camera.SetActive(false);
			second_camera.SetActive(false);
			third_camera.SetActive(true);		
		
		}
		else if(third_camera.activeSelf)
		{
			main_camera.SetActive(true);
			second_camera.SetActive(false);
			third_camera.SetActive(false);			
		}
	}
	/// <summary>
	/// Time scale is set near zero rather than to zero. Scaled-time waits such as the horn cooldown
	/// and the respawn timer effectively stall until resume_game_play restores 1.
	/// </summary>
	public void pause_game_play()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		GP_sound.SetActive (false);
		Audio.SetActive(false);

		foreach(AudioListener audio1 in audio)
		{
			audio1.enabled=false;
		}
		hide_all_game_play_buttons ();
		Time.timeScale=0.0000001f;
		pause_dailoug.SetActive (true);
	}
	/// <summary>
	/// Undoes pause_game_play step for step, re-enabling the same cached listeners.
	/// </summary>
	public void resume_game_play()
	{
		Audio.SetActive(true);
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		foreach(AudioListener audio1 in audio)
		{
			audio1.enabled=true;
		}
		GP_sound.SetActive (true);
		show_all_game_play_buttons ();
		Time.timeScale=1f;
		pause_dailoug.SetActive (false);
	}
	/// <summary>
	/// Reloads the current scene; time scale is set back to 1 first, because a pause or end dialog
	/// left it near zero.
	/// </summary>
	public void restart_game_play()
	{
		SelteMex.MelrovikAds.logScreen("User restarted : "+Application.loadedLevelName);
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		Time.timeScale=1f;
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void home()
	{
		SelteMex.MelrovikAds.logScreen("User went on home screen");
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		Time.timeScale=1f;
		Application.LoadLevel ("MainMenu");
	}
	/// <summary>
	/// Runs once per scene: the flag check makes any later fail, crash or complete call do nothing.
	/// The crash version below differs only in the panel it shows.
	/// </summary>
	public void level_fail_dailoug()
	{
		if(!level_complete_or_fail_event)
		{
			level_complete_or_fail_event=true;
			SelteMex.MelrovikAds.logScreen("User Failed : "+Application.loadedLevelName);
			GP_sound.SetActive (false);
			Audio.SetActive(false);
			GameObject.Find("Level_fail").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Handheld.Vibrate();
			Time.timeScale=0.0000001f;
			level_fail.SetActive(true);
			showAds();
		}
	}
	public void level_Crashed_dailoug()
	{
		
		if(!level_complete_or_fail_event)
		{
			level_complete_or_fail_event=true;
			Audio.SetActive(false);
			SelteMex.MelrovikAds.logScreen("User Failed : "+Application.loadedLevelName);
			GP_sound.SetActive (false);
			GameObject.Find("Level_fail").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Handheld.Vibrate();
			Time.timeScale=0.0000001f;
			level_carashed.SetActive(true);
			showAds();
		}
	}
	/// <summary>
	/// Unlock progress advances only when the completed level equals the saved
	/// already_level_unlocked, so replaying an earlier level never lowers it. For example,
	/// finishing Level4 with the value 4 stores 5 in both keys; finishing Level2 afterwards leaves
	/// them at 5.
	/// </summary>
	public void level_complete_dailoug()
	{
		if(!level_complete_or_fail_event)
		{
			level_complete_or_fail_event=true;
			SelteMex.MelrovikAds.logScreen("User Completed : "+Application.loadedLevelName);
			// Only this check supplies a default of 1, so the first completion of Level1 counts
			// even before the key has ever been saved.
			if(Application.loadedLevelName=="Level1"&&PlayerPrefs.GetInt("already_level_unlocked",1)==1)
			{
				PlayerPrefs.SetInt("unlockLevel",2);
				PlayerPrefs.SetInt("already_level_unlocked",2);
			}
			
			else if(Application.loadedLevelName=="Level2"&&PlayerPrefs.GetInt("already_level_unlocked")==2)
			{
				PlayerPrefs.SetInt("unlockLevel",3);
				PlayerPrefs.SetInt("already_level_unlocked",3);
			}
			else if(Application.loadedLevelName=="Level3"&&PlayerPrefs.GetInt("already_level_unlocked")==3)
			{
				PlayerPrefs.SetInt("unlockLevel",4);
				PlayerPrefs.SetInt("already_level_unlocked",4);
			
			}
			else if(Application.loadedLevelName=="Level4"&&PlayerPrefs.GetInt("already_level_unlocked")==4)
			{
				PlayerPrefs.SetInt("unlockLevel",5);
				PlayerPrefs.SetInt("already_level_unlocked",5);
			
								}
			else if(Application.loadedLevelName=="Level5"&&PlayerPrefs.GetInt("already_level_unlocked")==5)
			{
				PlayerPrefs.SetInt("unlockLevel",6);
				PlayerPrefs.SetInt("already_level_unlocked",6);
			}
			else if(Application.loadedLevelName=="Level6"&&PlayerPrefs.GetInt("already_level_unlocked")==6)
			{
				PlayerPrefs.SetInt("unlockLevel",7);
				PlayerPrefs.SetInt("already_level_unlocked",7);
			
			}
			else if(Application.loadedLevelName=="Level7"&&PlayerPrefs.GetInt("already_level_unlocked")==7)
			{
				PlayerPrefs.SetInt("unlockLevel",8);
				PlayerPrefs.SetInt("already_level_unlocked",8);
			
			}
			else if(Application.loadedLevelName=="Level8"&&PlayerPrefs.GetInt("already_level_unlocked")==8)
			{
				PlayerPrefs.SetInt("unlockLevel",9);
				PlayerPrefs.SetInt("already_level_unlocked",9);
			
			}
			else if(Application.loadedLevelName=="Level9"&&PlayerPrefs.GetInt("already_level_unlocked")==9)
			{		
				
				PlayerPrefs.SetInt("unlockLevel",10);
				PlayerPrefs.SetInt("already_level_unlocked",10);
			
			}

			GP_sound.SetActive (false);
			Handheld.Vibrate();
			
			GameObject.Find("Level_complete").GetComponent<AudioSource>().Play();
			hide_all_game_play_buttons();
			Time.timeScale=0.0000001f;
		
			level_complete.SetActive(true);
			showAds();
		}
	}
	/// <summary>
	/// Only the position changes; the vehicle's rotation and any velocity are left as they were.
	/// </summary>
	public void Respwan()
	{
		TukTuk.transform.position=SpwanPoint;
	}
	/// <summary>
	/// The horn button is disabled for 0.8 seconds of scaled time, so the sound cannot be
	/// retriggered before then.
	/// </summary>
	public void Play_Horn_sound()
	{
		GameObject.Find("Horn").GetComponent<AudioSource>().Play();
		GameObject.Find ("Horn_button").GetComponent<Button> ().interactable = false;
		StartCoroutine (wait_to_interact_horn());
	}
	IEnumerator wait_to_interact_horn()
	{
		yield return new WaitForSeconds(0.8f);
		GameObject.Find ("Horn_button").GetComponent<Button> ().interactable = true;
	}
	/// <summary>
	/// Records the vehicle position every 20 seconds. Each run starts a fresh copy of itself
	/// instead of looping.
	/// </summary>
	IEnumerator Wait_for_spwan()
	{
		yield return new WaitForSeconds(20.0f);
		SpwanPoint=TukTuk.transform.position;
		StartCoroutine (Wait_for_spwan());
	}
	/// <summary>
	/// Each level scene moves on to the next level number: Level9 leads to Level10, and Level0
	/// returns to MainMenu.
	/// </summary>
	public void next_button_pressed()
	{
		GameObject.Find("Button").GetComponent<AudioSource>().Play();
		if(Application.loadedLevelName=="Level1")
		{
			Application.LoadLevel("Level2");
		}
		if(Application.loadedLevelName=="Level2")
		{
			Application.LoadLevel("Level3");
		}
		if(Application.loadedLevelName=="Level3")
		{
			Application.LoadLevel("Level4");
		}
		if(Application.loadedLevelName=="Level4")
		{
			Application.LoadLevel("Level5");
		}
		if(Application.loadedLevelName=="Level5")
		{
			Application.LoadLevel("Level6");
		}
		if(Application.loadedLevelName=="Level6")
		{
			Application.LoadLevel("Level7");
		}
		if(Application.loadedLevelName=="Level7")
		{
			Application.LoadLevel("Level8");
		}
		if(Application.loadedLevelName=="Level8")
		{
			Application.LoadLevel("Level9");
		}
		if(Application.loadedLevelName=="Level9")
		{
			Application.LoadLevel("Level10");
		}
		if(Application.loadedLevelName=="Level0")
		{
			Application.LoadLevel("MainMenu");
		}
	}
	/// <summary>
	/// The saved Ads counter picks one of five placements, GamePlay through GamePlay4, in turn, and
	/// is then incremented and saved. For example, a stored 7 gives 7 % 5 = 2, requests GamePlay2
	/// and saves 8. With no saved value, the counter starts at 0.
	/// </summary>
	void showAds()
	{
		if(!displayAdsOnce)
		{
			displayAdsOnce=true;
			int c=PlayerPrefs.GetInt("Ads");
			if(c % 5==0){
				SelteMex.MelrovikAds.getInterestitial("GamePlay");
				SelteMex.MelrovikAds.logScreen("Admob Interstitial");
				Debug.Log("Admob Interstitial");
				c++;
				PlayerPrefs.SetInt("Ads",c);
			}
			else if(c % 5==1)
			{
				SelteMex.MelrovikAds.getInterestitial("GamePlay1");
				Debug.Log("Chartboost Interstitial");
				SelteMex.MelrovikAds.logScreen("Chartboost Interstitial");
				c++;
				PlayerPrefs.SetInt("Ads",c);
			}
			else if(c % 5==2)
			{
				SelteMex.MelrovikAds.getInterestitial("GamePlay2");
				SelteMex.MelrovikAds.logScreen("Admob Interstitial");
				Debug.Log("Admob Interstitial");
				c++;
				PlayerPrefs.SetInt("Ads",c);
			}
			else if(c % 5==3)
			{
				SelteMex.MelrovikAds.getInterestitial("GamePlay3");
				SelteMex.MelrovikAds.logScreen("Chartboost Interstitial");
				Debug.Log("Chartboost Interstitial");
				c++;
				PlayerPrefs.SetInt("Ads",c);
			}
			else if(c % 5==4)
			{
				SelteMex.MelrovikAds.getInterestitial("GamePlay4");
				SelteMex.MelrovikAds.logScreen("Admob Interstitial");
				Debug.Log("Admob Interstitial");
				c++;
				PlayerPrefs.SetInt("Ads",c);
			}
		}
	}

}
