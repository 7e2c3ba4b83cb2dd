// Stand-in for the SWS waypoint mover (splineMove): it has no waypoints and moves its object
// forward at speed units per second while it is not paused.
using System;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed = 5f;
		bool paused;

		void Update()
		{
			if (!paused)
				transform.position += transform.forward * speed * Time.deltaTime;
		}

		public void Pause()
		{
			paused = true;
			Console.WriteLine("[spline] " + name + " Pause");
		}

		public void Resume()
		{
			paused = false;
			Console.WriteLine("[spline] " + name + " Resume");
		}
	}
}
