using UnityEngine;

/// <summary>
/// Turns this object toward Target every frame; Target must be assigned.
/// </summary>
public class passengerLookAt : MonoBehaviour 
{
	public GameObject Target;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		this.transform.LookAt (Target.transform);
	}
}
