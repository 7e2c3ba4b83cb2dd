/*
 * Halts a vehicle's spline movement while another object whose root is tagged tuktuk or Traffic is
 * inside its trigger, and resumes it through coroutines that wait 3 seconds. The object's name
 * chooses the behaviour: jeep also stops and restarts four tires found by name, while truck_1 only
 * pauses and resumes. Enter and exit each start a timer, so a resume can land while the other
 * object is still inside, and the next Stay call pauses again.
 */
using UnityEngine;
using System.Collections;

public class Trafficdectection : MonoBehaviour 
{
	public bool isStop = false;

	void OnTriggerStay(Collider other) 
	{
		if (gameObject.name == "jeep") 
		{
			if (other.transform.root.tag == "tuktuk" || other.transform.root.tag == "Traffic") 
			{
				// The jeep only pauses here; its resume timers start on enter and on exit.
				gameObject.GetComponent<SWS.splineMove> ().Pause ();
			}
		} 
		else if (gameObject.name == "truck_1") 
		{
			if (other.transform.root.tag == "tuktuk" || other.transform.root.tag == "Traffic") 
			{
				gameObject.GetComponent<SWS.splineMove> ().Pause ();
				// This runs every physics step during the overlap, so truck_1 gathers one resume
				// coroutine per step, each firing 3 seconds after its own start.
				StartCoroutine (wait1());
			}
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if (gameObject.name == "jeep") 
		{
			if (other.transform.root.tag == "tuktuk" || other.transform.root.tag == "Traffic") 
			{
				StartCoroutine (wait ());
			}
		} 
		else if (gameObject.name == "truck_1") 
		{
			if (other.transform.root.tag == "tuktuk" || other.transform.root.tag == "Traffic") 
			{
				StartCoroutine (wait1 ());
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (gameObject.name == "jeep") 
		{
			if (other.transform.root.tag == "tuktuk" || other.transform.root.tag == "Traffic") 
			{
				gameObject.GetComponent<SWS.splineMove> ().Pause ();

				// GameObject.Find searches the whole scene by name on each call, so these are
				// whichever active objects carry those names.
				GameObject.Find("Tire1").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=true;
				GameObject.Find("Tire2").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=true;
				GameObject.Find("Tire3").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=true;
				GameObject.Find("Tire4").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=true;
				
				StartCoroutine (wait());
			}
		} 
		else if (gameObject.name == "truck_1") 
		{
			if (other.transform.root.tag == "tuktuk" || other.transform.root.tag == "Traffic") 
			{
				gameObject.GetComponent<SWS.splineMove> ().Pause ();
				StartCoroutine (wait1());
			}
		}
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (3f);
		gameObject.GetComponent<SWS.splineMove> ().Resume ();

		GameObject.Find("Tire1").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=false;
		GameObject.Find("Tire2").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=false;
		GameObject.Find("Tire3").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=false;
		GameObject.Find("Tire4").GetComponent<Traffic_Car_Tire_Rotation>().stopRotation=false;
	}

	IEnumerator wait1()
	{
		yield return new WaitForSeconds (3f);
		gameObject.GetComponent<SWS.splineMove> ().Resume ();
	}
}
