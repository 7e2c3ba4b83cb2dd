/*
 * Drives the level selection menu. It plays a short loading animation, unlocks as many level
 * buttons as the saved unlockLevel value, and loads a level scene when a level or info button is
 * pressed. Every load of a level or of MainMenu first destroys the object named MM. The unlock-all
 * purchase is started through TorlaRa.AndroidInAppPurchases, which reports back through
 * PurchaseSuccessful, where unlockLevel is raised to the number of level buttons and all of them
 * are unlocked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Implements the purchase callbacks, so handlerIAPItem can pass this object as the listener.
/// </summary>
public class LevelSelectionScript : MonoBehaviour,TorlaRa.IinAppPurchaseEvents {

	public GameObject[] level;

	public GameObject loadingScreenObject,unlockAllButton, level_info_game_object,inAppSheet;

	int playerPrefUnlockValue;
	Color aplhaValue;
	Image img;
	public int random_loading_number;	
	public int length_loading_game_object;
	public int max_levels;
	public Sprite[] level_info;
	void Awake()
	{
		// Gives 0 or 1. With 0, the loading animation makes no pass and the screen closes in the
		// same frame.
		random_loading_number=UnityEngine.Random.Range(0,2);
		length_loading_game_object=loadingScreenObject.transform.childCount;
		// When the saved unlock value already covers every level button, the unlock-all offer is
		// hidden.
		if(PlayerPrefs.GetInt("unlockLevel")>=level.Length)
		{
			unlockAllButton.SetActive(false);
		}
		StartCoroutine(loadScreenDisplay());

	}
	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive (true);
		for(int i=0;i<random_loading_number;i++)
		{
			for(int j=0;j<length_loading_game_object;j++)
			{
				loadingScreenObject.transform.GetChild(j).gameObject.SetActive(true);
				yield return new WaitForSeconds(0.1f);
			}
			for(int j=0;j<length_loading_game_object;j++)
			{
				loadingScreenObject.transform.GetChild(j).gameObject.SetActive(false);
			}
		}
		loadingScreenObject.SetActive(false);
		
	}
	void Start () {

		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// Defaults to 1, so the first level button is usable on a fresh install. Buttons beyond
		// the count keep their scene-authored look and state.
		playerPrefUnlockValue=PlayerPrefs.GetInt("unlockLevel",1);
		for (int i = 0; i < playerPrefUnlockValue; i++) 
		{
			level[i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r,
			                                                 level[i].GetComponent<Image>().color.g,
			                                                 level[i].GetComponent<Image>().color.b,
			                                                 1f); 
			level[i].GetComponent<Button>().interactable=true;
		
		}		


	}

	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButton();
		}

	}
	/// <summary>
	/// Loads the level whose sprite the info image currently shows. level_info[9], set by
	/// level10Button, matches none of these checks, so nothing loads for it.
	/// </summary>
	public void level_info_button_clicked()
	{
				Destroy(GameObject.Find("MM"));

				if (level_info_game_object.GetComponent<Image>().sprite == level_info[0])
					Application.LoadLevel ("Level1");

				if (level_info_game_object.GetComponent<Image>().sprite == level_info[1])
					Application.LoadLevel ("Level2");

				if (level_info_game_object.GetComponent<Image>().sprite == level_info[2])
					Application.LoadLevel ("Level3");

				if (level_info_game_object.GetComponent<Image>().sprite == level_info[3])
					Application.LoadLevel ("Level4");

				if (level_info_game_object.GetComponent<Image>().sprite == level_info[4])
					Application.LoadLevel ("Level5");



				if (level_info_game_object.GetComponent<Image>().sprite == level_info[5])
					Application.LoadLevel ("Level6");

				
				if (level_info_game_object.GetComponent<Image>().sprite == level_info[6])
					Application.LoadLevel ("Level7");

				
				if (level_info_game_object.GetComponent<Image>().sprite == level_info[7])
					Application.LoadLevel ("Level8");

				
				if (level_info_game_object.GetComponent<Image>().sprite == level_info[8])
					Application.LoadLevel ("Level9");


		
	}


	public void level1Button()
	{


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level1");
	}

	public void level2Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level2");
	}

	public void level3Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level3");
	}

	public void level4Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level4");
	}

	public void level5Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level5");
	}

	public void level6Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level6");
	}

	public void level7Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level7");
	}

	public void level8Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level8");
	}
	public void level9Button()
	{
		
		


		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("Level9");
	}
	public void level10Button()
	{
		SelteMex.MelrovikAds.logScreen ("Level 10 clicked");
		
		level_info_game_object.GetComponent<Image>().sprite=level_info[9];



	}

	public void backButton()
	{

		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel ("MainMenu");
	}
	public void PurchaseSuccessful (string Id)
	{
		SelteMex.MelrovikAds.logScreen ("In App For Unlock All Levels PurchaseSuccessful");
		
		// Storing level.Length makes the Start loop cover every button on later visits, and the
		// Awake check keeps the unlock-all button hidden.
		PlayerPrefs.SetInt ("unlockLevel", level.Length);
		
		unlockAllButton.SetActive (false);
		for (int i = 0; i < PlayerPrefs.GetInt ("unlockLevel"); i++) 
		{
			level[i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r,
			                                                 level[i].GetComponent<Image>().color.g,
			                                                 level[i].GetComponent<Image>().color.b,
			                                                 1f); 
			level[i].GetComponent<Button>().interactable=true;
		}

		
	}

	public void unlockAllButtonPressed()
	{
		SelteMex.MelrovikAds.logScreen ("unlock all levels button pressed");
		

		handlerIAPItem ("paraglider.stunts.remove.ads");
		
		
	}

	/// <summary>
	/// Passes this object as the event receiver, so PurchaseSuccessful runs here when a purchase
	/// succeeds.
	/// </summary>
	public void handlerIAPItem(string id)
	{
		TorlaRa.AndroidInAppPurchases.PurchaseItem (id, this);
	}
	
	
}
