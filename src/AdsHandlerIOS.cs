/*
 * An empty plain class, not a MonoBehaviour, with no fields or methods.
 */
using UnityEngine;



public class AdsHandlerIOS  {



}
