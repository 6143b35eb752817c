// Plain stand-in for the Prime31 Google Play billing plug-in: it prints each call, and a purchase
// answers unpaid, so nothing is bought or credited.
namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) { UnityEngine.Debug.Log("Billing: init"); }

		public static void queryInventory(string[] skus)
		{
			UnityEngine.Debug.Log("Billing: inventory query " + string.Join(", ", skus));
		}

		public static void purchaseProduct(string sku)
		{
			UnityEngine.Debug.Log("Billing: purchase of " + sku + " not paid");
		}
	}
}
