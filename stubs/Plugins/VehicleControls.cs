// Stand-in for the vehicle controller on the object "MAIN": it holds the drive controls that the
// on-screen buttons press, and each ...Up message releases one of them.
using System;
using UnityEngine;

public class VehicleControls : MonoBehaviour
{
	public bool handBrake, steerLeft, steerRight, reverse, accelerator;

	static void Say(string message) => Console.WriteLine("[controls] " + message);

	void HandBrakeUp()
	{
		handBrake = false;
		Say("HandBrakeUp");
	}

	void SteerLeftUp()
	{
		steerLeft = false;
		Say("SteerLeftUp");
	}

	void SteerRightUp()
	{
		steerRight = false;
		Say("SteerRightUp");
	}

	void RvrseUp()
	{
		reverse = false;
		Say("RvrseUp");
	}

	void AccelertrUp()
	{
		accelerator = false;
		Say("AccelertrUp");
	}
}
