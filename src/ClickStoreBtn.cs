/*
 * Opens the store menu and works with Google Play in-app billing through GoogleIAB. Start
 * registers the inventory handler, initialises billing with PublicKey and queries the listed
 * product IDs. Each click refreshes coins, shows the store, hides the current menu and queries
 * again. The handler consumes every returned purchase and then removes itself from the success
 * event.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickStoreBtn : MonoBehaviour {

    public Transform newTransform;
    public GameObject storeMenuRef;
    public Transform masterTransform;
    public SetCoinStats updateCoins;

    string PublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    string[] skus = new string[] {
        "com.cytatix.zombiesatemydoctor.coins4500",
        "com.cytatix.zombiesatemydoctor.coins750",
        "com.cytatix.zombiesatemydoctor.coins18000",
        "com.cytatix.zombiesatemydoctor.keys25",
        "com.cytatix.zombiesatemydoctor.keys110",
        "com.cytatix.zombiesatemydoctor.keys300",
        "com.cytatix.zombiesatemydoctor.adfreeversion"
    };

    void Start()
    {
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent1;
        Debug.Log("Initialize iAB");
        GoogleIAB.init(PublicKey);
        GoogleIAB.queryInventory(skus);
    }

    void OnEnable()
    {
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent1;
    }

    void OnClick()
    {
        updateCoins.setCoins();
        // The handler is added again on each click because it unsubscribes itself after every
        // successful query.
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent1;
        storeMenuRef.SetActive(true);
        transform.parent.gameObject.SetActive(false);
        GoogleIAB.queryInventory(skus);
    }

    void queryInventorySucceededEvent1(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Consuming each owned product lets the same product be bought again.
        foreach (GooglePurchase purchase in purchases)
        {
            GoogleIAB.consumeProduct(purchase.productId);
        }
        Debug.Log("Give item to user on start");
        // Removing the handler here means a later query reaches it only after it has been added
        // again.
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent1;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent1;
    }

    void queryInventoryFailedEvent1(string error)
    {
        Debug.Log("on start query inventory failed");
    }
}
