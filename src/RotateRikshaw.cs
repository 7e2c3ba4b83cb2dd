using UnityEngine;

public class RotateRikshaw : MonoBehaviour {

	public int speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Degrees per second around y are five times speed, so speed 10 gives 50°/s.
		gameObject.transform.Rotate(0, speed*Time.deltaTime*5, 0);
	}
}
