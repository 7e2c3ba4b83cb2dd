using UnityEngine;

public class Arrowm : MonoBehaviour {

	public Transform[] target;
	private int destination_no;
	public GameObject childdarraw;
	
	// Use this for initialization
	void Start () {
		destination_no = 0;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (target [destination_no]);
	}
	
	/// <summary>
	/// Each call moves to the next entry in target and tells the child to advance too. Both arrays
	/// must list destinations in the same order, and the number of calls must stay below
	/// target.Length.
	/// </summary>
	public void Change_Destination()
	{
		destination_no ++;
		childdarraw.SendMessage ("Change_Dest");
	}
}
