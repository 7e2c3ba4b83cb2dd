using UnityEngine;

public class TireRotation : MonoBehaviour 
{
	public WheelCollider Wheel;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// rpm/60 gives turns per second and ×360 turns them into degrees; 60 rpm turns 360°/s.
		transform.Rotate(Wheel.rpm/60*360*Time.deltaTime,0,0);
	}
}
