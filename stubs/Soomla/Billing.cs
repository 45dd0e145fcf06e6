// Stand-in for the platform's in-app billing: no payment is ever taken; a test's own call decides whether a purchase is paid.
using UnityEngine;

namespace Soomla.Store
{
	public static class Billing
	{
		/// <summary>Whether the next market purchases are paid. False unless a test sets it; false again after Engine.Reset.</summary>
		public static bool Paid;

		static Billing()
		{
			Engine.Resetting += delegate { Paid = false; };
		}

		/// <summary>Asks billing to charge for a market product; answers whether it was paid.</summary>
		internal static bool Charge(PurchaseWithMarket purchase)
		{
			bool paid = Paid;
			Debug.Log("Billing: " + purchase.ProductId + " (" + purchase.Price.ToString(System.Globalization.CultureInfo.InvariantCulture) + ") " + (paid ? "paid" : "not paid"));
			return paid;
		}
	}
}
