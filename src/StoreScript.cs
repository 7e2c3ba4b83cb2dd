/*
 * An empty MonoBehaviour with an empty public constructor and no members.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreScript : MonoBehaviour {

	public StoreScript()
	{
	 }

}
