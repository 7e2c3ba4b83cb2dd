/*
 * Spins the object about its local z axis at 400 degrees per second unless stopRotation is set,
 * which the two public methods toggle.
 */
using UnityEngine;

public class Traffic_Car_Tire_Rotation : MonoBehaviour {

	private float speed;
	public bool stopRotation=false; 

	void  Start () {
		speed = 400.0f;
	}

	void  Update () {
		if (!stopRotation) {
			gameObject.transform.Rotate (0f, 0f, Time.deltaTime * speed);
		}
	}

	public void Some_One_In_Front()
	{
		stopRotation = true;
	}
	
	public void Some_One_Left_Resume()
	{
		stopRotation = false;
	}
}
