/*
 * Declares one callback, which receives the SKU of a successful purchase.
 */
using UnityEngine;

namespace TorlaRa
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful(string SKU);
	}

}
