// Stand-in for the traffic system's vehicle (TrafficSystemVehicle): it holds the tag of the
// player's vehicle that the traffic gives way to.
using UnityEngine;

public class TrafficSystemVehicle : MonoBehaviour
{
	public string my_car_name;
}
