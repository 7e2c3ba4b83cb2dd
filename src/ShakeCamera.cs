/*
 * Shakes the attached object's transform once, starting when the component starts. It records the
 * starting pose, then jitters position and rotation each frame with a falling intensity, and snaps
 * back to the recorded pose when the intensity is used up.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour 
{

	private Vector3 originPosition;
	private Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;

	// Use this for initialization
	void Start () {
		shake_decay = 0.5f;
		shake_intensity = 1f;
		// Shake replaces the values set just above with 0.30 and 0.002, so one shake lasts about
		// 150 frames.
		Shake();
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (shake_intensity > 0)
		{


			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .2f,
			                                    originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .2f, 
			                                    originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .2f,
			                                    originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .2f);
			shake_intensity -= shake_decay;
			// When the shake runs out the camera goes back to where it stood.
			if (shake_intensity <= 0)
			{
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}

	}
	void Shake()
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = 0.30f;
		shake_decay = 0.002f;
	}
}
