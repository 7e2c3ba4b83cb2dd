/*
 * Tints the arrow from green near the current target toward red at 255 units away. Arrowm's
 * Change_Destination advances the target through SendMessage("Change_Dest").
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {
	
	private int destination_no;
	

	public GameObject arrow;

	public Transform[] Target;


	public float distance;
	public Color colour;

	
		public float red;
		public float green;
	
	// Use this for initialization
	void Start () {
		destination_no = 0; 
		arrow.renderer.material.color = new Color(0f,255f,0f);
	}
	
	// Update is called once per frame
	void Update () {
	
		distance = Vector3.Distance(arrow.transform.position,Target[destination_no].position);
		// The factor is 1/255, so at a distance of 51 red is 0.8 and green is 0.2. The two are
		// passed swapped to Color, so the arrow's green channel gets 0.8.
		red = 0.003921569f*(255-distance);
		green = 0.003921569f*distance;
		arrow.renderer.material.color = new Color(green,red,0f,0.5f);



	}	


		
	public void Change_Dest()
	{
		destination_no ++;
	}
}
