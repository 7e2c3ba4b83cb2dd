/*
 * Static helpers that rescale coordinates and sizes from fixed design resolutions (800x480 and
 * 960x640) to the current screen, plus checks for the back key and network reachability.
 */
using UnityEngine;
public class Utils
{
	public static float getX(float valX)
	{
		// This takes the value's fraction of an 800-wide design width and multiplies it by the
		// screen width, so x 400 on a 1600-pixel screen gives 50% and 800.
		float toPerc = (valX / 800) * 100;
		return (toPerc / 100) * Screen.width;
	}

	public static float getY(float valY)
	{
		float toPerc = (valY / 480) * 100;
		return (toPerc / 100) * Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown (KeyCode.Escape);
	}

	public static float  percX(float valX) 
	{
		// Same calculation as getX.
		float toPerc = (valX / 800) * 100;
		return (toPerc / 100) * Screen.width;
	}
	
	public static float percY(float valY) 
	{
		float toPerc = (valY / 480) * 100;
		return (toPerc / 100) * Screen.height;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		// Scales x by the ratio of the screen's aspect to the 800x480 design aspect; on 1920x1080
		// that is 0.6 times 1.778, about 1.067.
		vect.x = ((vect.x) * (480f/800f)) * ((float)Screen.width / (float)Screen.height);
		return vect;
	}

	public static void makeMultiresObject(Transform obj)
	{
		float originalScaleX = obj.localScale.x;
		float originalPositionX = obj.localPosition.x;

		// The factor is the screen aspect over 960x640's 1.5, so a 960x640 screen leaves the
		// object unchanged and 16:9 widens it by about 1.185.
		float newScaleX = originalScaleX * (640f/960f) * ((float)Screen.width / (float)Screen.height);
		obj.localScale = new Vector3(newScaleX, obj.localScale.y, obj.localScale.z);

		float newPositionX = originalPositionX * (640f/960f) * ((float)Screen.width / (float)Screen.height);
		obj.localPosition = new Vector3(newPositionX, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj)
	{
		float originalScaleX = obj.localScale.x;
		float newScaleX = originalScaleX * (640f/960f) * ((float)Screen.width / (float)Screen.height);
		return newScaleX;
	}

	public static float getMultiObjectY(Transform obj)
	{
		float originalScaleY = obj.localScale.y;
		float newScaleY = originalScaleY * (960f/640f) * ((float)Screen.width / (float)Screen.height);
		return newScaleY;
	}

	public static float getMultiObjPosX(float x)
	{
		float originalPositionX = x;
		float newPositionX = originalPositionX * (640f/960f) * ((float)Screen.width / (float)Screen.height);
		return newPositionX; 

	}
	
	public static bool isInternetConnected()
	{
		return (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
		        Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
	}
}
