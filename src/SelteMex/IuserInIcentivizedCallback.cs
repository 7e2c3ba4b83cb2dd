/*
 * Declares a single callback for granting users an incentive.
 */
using UnityEngine;



namespace SelteMex
{
	internal interface IuserInIcentivizedCallback
	{
		
		void incentivizeUsers();
	}

}
