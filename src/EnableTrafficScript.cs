using UnityEngine;

public class EnableTrafficScript : MonoBehaviour {

	public GameObject[] TrafficVehicle;
	public int i;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		// Checks the root's tag, so any child collider of the vehicle also triggers this.
		if (other.transform.root.tag == "tuktuk") {
			// Index i is set in the Inspector and must lie within TrafficVehicle.
			TrafficVehicle[i].SetActive(true);
			GameObject.Find("TruckHorn").GetComponent<AudioSource>().Play();
		}
	}
}
