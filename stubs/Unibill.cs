// Stand-in for the Unibill billing plug-in: billing is a service that is not rebuilt here. It answers unpaid: the
// biller reports ready, and a purchase it is asked for never completes. Only test code may complete one.
using System;
using UnityEngine;

namespace Unibill
{
	public enum UnibillState { SUCCESS }

	public class PurchasableItem
	{
		public string Id { get; }
		internal PurchasableItem(string id) { Id = id; }
	}

	public static class Unibiller
	{
		public static event Action<UnibillState> onBillerReady;
		public static event Action<PurchasableItem> onPurchaseComplete;

		/// <summary>The two products that the game sells.</summary>
		public static PurchasableItem[] AllPurchasableItems { get; } = { new PurchasableItem("REMOVE_ADS_PRODUCT_ID"), new PurchasableItem("FULL_VERSION_PRODUCT_ID") };

		public static void Initialise() => onBillerReady?.Invoke(UnibillState.SUCCESS);

		public static void initiatePurchase(PurchasableItem item, string developerPayload) => Debug.Log("Unibill: " + item.Id + " is not paid");

		internal static void Clear()
		{
			onBillerReady = null;
			onPurchaseComplete = null;
		}
	}
}
