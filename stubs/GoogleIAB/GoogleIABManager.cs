// Stand-in for Prime31's GoogleIABManager: the events through which billing answers; GoogleIAB raises them. Queries
// here never fail, so queryInventoryFailedEvent is never raised.
using System;
using System.Collections.Generic;

public static class GoogleIABManager {

	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void RaiseQueryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}
}
