/*
 * Drives the pickup and drop trigger zones of a level; the same script sits on both zones and
 * tells them apart by object name. Entering the first zone freezes the vehicle, swaps cameras,
 * releases held controls, refills fuel and after 3 s opens the second zone. Staying in the second
 * zone fills a parking image, and when it is full the passenger leaves and level complete follows
 * 3 s later. A separate loop drains fuel every 2 s and fails the level when it runs low.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ParkingScript : MonoBehaviour 
{
	public GameObject ParkingImage;
	public GameObject GamePlay_Script;

	public GameObject Destiantion1;
	public GameObject Destiantion2;
	public GameObject tuktuk;
	public GameObject Passenger;
	public GameObject maincam;
	public GameObject secondcam;
	public GameObject Gp_buttons;
	public bool once;
	public GameObject Fuel_bar;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
	}

	void OnTriggerEnter(Collider other)
	{
		// The root tag lets any child collider of the vehicle count, and once stops a second
		// collider from repeating the pickup.
		if(gameObject.name == "Destination1" && other.transform.root.tag == "tuktuk" && !once) 
		{
			once = true;
			Destiantion1.SetActive(false);
			other.transform.root.gameObject.rigidbody.isKinematic = true;
			maincam.SetActive(false);
			secondcam.SetActive(true);

			GameObject.Find("manatstop").SetActive(false);
			Passenger.SetActive(true);

			// These release messages clear any held steering, pedal and brake input before the
			// controls are hidden.
			GameObject.Find("MAIN").SendMessage("HandBrakeUp");
			GameObject.Find("MAIN").SendMessage("SteerLeftUp");
			GameObject.Find("MAIN").SendMessage("SteerRightUp");
			GameObject.Find("MAIN").SendMessage("RvrseUp");
			GameObject.Find("MAIN").SendMessage("AccelertrUp");
			Gp_buttons.SetActive(false);
			// The expression reduces to 188.6206 + 3 = 191.6206 for any current x, so the first
			// drain step brings it back to 188.6206.
			Fuel_bar.transform.localScale = new Vector3((188.6206f-Fuel_bar.transform.localScale.x)+Fuel_bar.transform.localScale.x + 3f,Fuel_bar.transform.localScale.y,Fuel_bar.transform.localScale.z);
			StartCoroutine(wait());
		}
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(3f);
		tuktuk.rigidbody.isKinematic = false;
		Destiantion2.SetActive(true);
		GameObject.Find("Arrow").SendMessage("Change_Destination");
		maincam.SetActive(true);
		secondcam.SetActive(false);
		Fuel_bar.SetActive(true);
		Gp_buttons.SetActive(true);
	}

	void OnTriggerStay(Collider other)
	{
		if(gameObject.name == "Destination2" && other.transform.root.tag== "tuktuk")
		{
			// OnTriggerStay runs once per physics step, and Image clamps fillAmount to 1, so the
			// equality below is met after about 100 steps, 2 s at the default 0.02 s step; leaving
			// the zone resets the fill to 0.
			if(ParkingImage.GetComponent<Image>().fillAmount>=0) 
			{
				ParkingImage.GetComponent<Image>().fillAmount += 0.01f;
			}

			if(ParkingImage.GetComponent<Image>().fillAmount == 1)
			{
				Destiantion2.SetActive(false);
				ParkingImage.SetActive(false);
				tuktuk.rigidbody.isKinematic = true;
				maincam.SetActive(false);
				secondcam.SetActive(true);
				Gp_buttons.SetActive(false);
				Passenger.GetComponent<Animator>().SetBool("Isout",true);
				StartCoroutine(wait1());
			}
		}
	}
	IEnumerator wait1()
	{
		yield return new WaitForSeconds(3f);
		tuktuk.rigidbody.isKinematic = false;
		GamePlay_Script.GetComponent<GamePlay_Script>().level_complete_dailoug();
	}
	IEnumerator wait2()
	{
		yield return new WaitForSeconds(2f);
		tuktuk.rigidbody.isKinematic = false;
		GamePlay_Script.GetComponent<GamePlay_Script>().level_fail_dailoug();
	}
	void OnTriggerExit(Collider other)
	{
		if(other.transform.root.tag == "tuktuk")
		{
			ParkingImage.GetComponent<Image>().fillAmount=0;
		}
	}
	
	public void Start_Corutine()
	{
		StartCoroutine(Fuel_Decrement());
	}

	/// <summary>
	/// Restarts itself every 2 s and takes 3 from the bar width while it is above 2; below 2 it
	/// starts the fail sequence, and a width of exactly 2 takes neither branch.
	/// </summary>
	IEnumerator Fuel_Decrement()
	{
		yield return new WaitForSeconds(2f);
		if(Fuel_bar.transform.localScale.x>2f)
		{
			Fuel_bar.transform.localScale = new Vector3(Fuel_bar.transform.localScale.x-3f,Fuel_bar.transform.localScale.y,Fuel_bar.transform.localScale.z);
		}
		else if(Fuel_bar.transform.localScale.x<2f)
		{
			StartCoroutine(wait2());
		}
		StartCoroutine(Fuel_Decrement());
	}
}
