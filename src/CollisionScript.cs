/*
 * Reacts to triggers the player's collider enters. Floor or citizen contact fails the level, a
 * landslide trigger shakes the camera and shows rocks, and collision triggers grow a damage bar
 * until it forces a crash. Fail and crash both slow time to half speed before calling a dialog
 * method on GamePlay_Script.
 */
using UnityEngine;
using System.Collections;

public class CollisionScript : MonoBehaviour {

	public GameObject GamePlayscript,Rocks,Damage_bar,glow2;

	public GameObject maincam;

	/// <summary>
	/// Keeps the camera shake and rockslide sound to the first landslide trigger only. The rocks
	/// still reappear on every entry.
	/// </summary>
	private bool once=false;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter (Collider other) {
		if (other.transform.gameObject.tag == "floor" || other.transform.gameObject.tag == "citizen") {
			StartCoroutine(Wait());
		}


		if (other.transform.gameObject.tag == "TriggerForLandsliding") {
			StartCoroutine(wait1());		
		}

		if (other.transform.gameObject.tag == "CollisionTrigger"){
			if(glow2.activeSelf){
				GameObject.Find("Scream").GetComponent<AudioSource>().Play();
			}

			Increase_damage_bar();

		}

	}


	/// <summary>
	/// Levels 6 to 8 add 13 to the bar's x scale per hit, and other levels add 8. The crash starts
	/// only on a hit that finds the bar already at the limit. For example, with 8 per hit, 180 goes
	/// to 188, then to 196, and only the next hit crashes.
	/// </summary>
	void Increase_damage_bar(){
		if(Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level6") {
			if(Damage_bar.transform.localScale.x<188.6206f){
				GameObject.Find("collision").GetComponent<AudioSource>().Play();
				Damage_bar.transform.localScale = new Vector3(Damage_bar.transform.localScale.x+13,Damage_bar.transform.localScale.y,Damage_bar.transform.localScale.z);
			}else if(Damage_bar.transform.localScale.x>=188.6206f){
				StartCoroutine(wait2());
			}
		}else{
			if(Damage_bar.transform.localScale.x<188.6206f){
				GameObject.Find("collision").GetComponent<AudioSource>().Play();
				Damage_bar.transform.localScale = new Vector3(Damage_bar.transform.localScale.x+8,Damage_bar.transform.localScale.y,Damage_bar.transform.localScale.z);
			}else if(Damage_bar.transform.localScale.x>=188.6206f){
				StartCoroutine(wait2());
			}	

	    }
	}
	IEnumerator wait2(){

		Time.timeScale = 0.5f;
		// WaitForSeconds counts scaled time, so at timeScale 0.5 this pause lasts about two real
		// seconds.
		yield return new WaitForSeconds(1f);
		Time.timeScale = 1f; 
		GamePlayscript.GetComponent<GamePlay_Script> ().level_Crashed_dailoug ();
	}

	IEnumerator wait1(){

		if(once==false){
			once=true;
			maincam.GetComponent<ShakeCamera>().enabled = true;
			GameObject.Find("Rockslidingeffectt").GetComponent<AudioSource>().Play();
		}

		// The shake stays on for 0.8 scaled seconds, then the rocks are shown and wait3 hides them
		// again after 5 seconds.
		yield return new WaitForSeconds(0.8f);
		maincam.GetComponent<ShakeCamera>().enabled = false;
		Rocks.SetActive (true);

		StartCoroutine(wait3());
	}

	IEnumerator wait3(){
		yield return new WaitForSeconds(5f);
		Rocks.SetActive(false);
		

		
	} 
	IEnumerator Wait( ){

		Time.timeScale = 0.5f;
		// Like wait2, this pause takes about two real seconds because it runs at half speed.
		yield return new WaitForSeconds(1f);
		Time.timeScale = 1f;
		GamePlayscript.GetComponent<GamePlay_Script> ().level_fail_dailoug ();
	}
}
