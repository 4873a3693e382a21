// Stand-in for Prime31's Google Play billing plugin (GoogleIAB): billing is not rebuilt and it answers unpaid.
// It owns nothing; only a test's own call to AddTestPurchase can give it a purchase.
using System.Collections.Generic;

public static class GoogleIAB {

	static readonly List<string> owned = new List<string>();

	// Nothing to connect to: the key is not checked.
	public static void init (string publicKey) {
	}

	public static void queryInventory (string[] skus) {
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in owned)
			if (System.Array.IndexOf(skus, sku) >= 0) purchases.Add(new GooglePurchase(sku));
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
	}

	public static void consumeProduct (string sku) {
		owned.Remove(sku);
	}

	// For tests only: the store now owns one purchase of this product.
	public static void AddTestPurchase (string sku) {
		owned.Add(sku);
	}
}
