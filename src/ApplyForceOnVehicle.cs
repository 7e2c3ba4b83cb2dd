using UnityEngine;

public class ApplyForceOnVehicle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The match is on the object's name, not its tag, so renaming the vehicle object stops the
	/// push.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "tuktuk") {

			// An impulse changes velocity by force/mass: a 300 kg body gains 0.1 m/s upward.
			other.gameObject.rigidbody.AddForce(Vector3.up*30,ForceMode.Impulse);
		}
	}
}
