/*
 * Links the player's Facebook account to cloud-saved stats in Parse's ZombieStats class. After
 * login, Update fetches the first name and starts SetUniqueIdentifier, which looks up a row keyed
 * by the Facebook id. If that lookup succeeds, the row keyed by the device id is copied and zeroed
 * on the server, and MergeStats folds the copy into the Facebook row and into PlayerPrefs.
 * Otherwise the device-id row is rekeyed to the Facebook id and bonus coins are granted. Either
 * way FB_ID_EXIST becomes 1, which stops further init and login.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Collections.Generic;
using Parse;
using System.Threading.Tasks;

public class FBConnect : MonoBehaviour
{
    public GameObject POPUP;
    public UILabel ProfileName;
    public UILabel ProfileScore;
    public GameObject Loading;
    public GameObject Get500Coins;

    public SetCoinStats updateCoins;
    /// <summary>
    /// Bonus coins for a first link, added in the failed-lookup branch of SetUniqueIdentifier.
    /// </summary>
    private int giveCoinsOnFBConnect = 3000;
    private bool mergePurchases = false;
    private bool falseThisBoolAfterCallingAPI = true;
    /// <summary>
    /// Coins and high score are read from the device-id row before it is zeroed, and MergeStats
    /// consumes them.
    /// </summary>
    private int _tempCoins;
    private int _tempScore;
    /// <summary>
    /// The device-id row, which is later reset to zero and saved back to the server.
    /// </summary>
    private ParseObject _tempPurchasesOnUDID = new ParseObject("ZombieStats");
    /// <summary>
    /// Filled key by key from the device-id row before zeroing, so the merge sees the original
    /// purchase counts.
    /// </summary>
    private ParseObject CopyPurchaseOnUDID = new ParseObject("ZombieStats");


    void Start()
    {
        // Only initialises the SDK while no account is linked.
        if (PlayerPrefs.GetInt("FB_ID_EXIST", 0) == 0)
        {
                FB.Init(OnInitComplete, OnHideUnity, null);
                 Debug.Log("FB Iniated");
        }
    }
    void Update()
    {
        // Polls every frame until the player is logged in with a token, then clears the flag so
        // the name request and the stats lookup start only once per component.
        if (falseThisBoolAfterCallingAPI)
        {
            if (FB.IsLoggedIn && FB.AccessToken != null)
            {
                falseThisBoolAfterCallingAPI = false;
                FB.API("/me?fields=first_name", Facebook.HttpMethod.GET, idCallback);
             
                StartCoroutine("SetUniqueIdentifier", FB.UserId);
            }
        }

     
    }
    void OnClick()
    {
          // Login is offered only while unlinked, and the loading indicator stays up until one
          // branch of the stats lookup hides it.
          if (PlayerPrefs.GetInt("FB_ID_EXIST", 0) == 0)
          {
              Loading.SetActive(true);
              Debug.Log("yay");
              FB.Login("", OnLoginCompleted);
              POPUP.SetActive(false);
          }
    } 
	 void OnHideUnity(bool isGameShown)  
    {

        Debug.Log("Is game showing? " + isGameShown);
    }
   void OnInitComplete()
   {
        // Queries the current auth state once the SDK is ready; OnAuthGet ignores the result, so
        // login detection rests on Update's polling.
        CallGetAuthResponse();
        Debug.Log("dll loaded");
   }
    void CallGetAuthResponse()
   {
       FB.GetAuthResponse(OnAuthGet);
   }

    void OnAuthGet(FBResult result)
   {
    }


    void OnLoginCompleted(FBResult result)
    {
    }


    void idCallback(FBResult result)
    {
        // On success it stores the first name and Facebook id in PlayerPrefs, which the
        // failed-lookup branch of SetUniqueIdentifier then writes to the server as FBID and NAME.
        if (result.Error == null)
        {
            var dict = FBUtil.DeserializeJSONProfile(result.Text);
            ProfileName.text = dict["first_name"];
            PlayerPrefs.SetInt("Sealed", 0);
            PlayerPrefs.SetInt("Posted", 0);
            PlayerPrefs.SetString("C_UNIQUEID", FB.UserId);
            PlayerPrefs.SetString("C_NAME", dict["first_name"]);
        }
        else
        {
            Debug.Log(result.Error);
        }
    }


    /// <summary>
    /// Runs after login with the Facebook id, and the outcome of the FBID lookup picks between
    /// merging into an existing Facebook row and claiming the device row.
    /// </summary>
    IEnumerator SetUniqueIdentifier(string fbUserID)
    {
        ParseQuery<ParseObject> query = ParseObject.GetQuery("ZombieStats")
                                .WhereEqualTo("FBID", fbUserID);
        // Waits for the query, so the callback runs at once on Unity's main thread.
        Task<ParseObject> lookup = query.FirstAsync();
        while (!lookup.IsCompleted) yield return null;
        lookup.ContinueWith(t =>
        {
            Debug.Log(t.Exception);
            // A lookup without an exception is treated as an existing Facebook row, and any
            // exception is treated as a new account.
            if (t.Exception == null)
            {
                Get500Coins.SetActive(false);
                mergePurchases = true;
                Debug.Log("in fb if");
                // Finds the row whose FBID column still holds this device's identifier, as rows do
                // before a Facebook link.
                ParseQuery<ParseObject> query2 = ParseObject.GetQuery("ZombieStats")
                                                .WhereEqualTo("FBID", SystemInfo.deviceUniqueIdentifier);
                query2.FirstAsync().ContinueWith(key =>
                {
                    _tempPurchasesOnUDID = key.Result;
                    // Every field is copied first because the next step zeroes this same object;
                    // coins and high score are kept in fields for the same reason.
                    foreach (string k in key.Result.Keys) CopyPurchaseOnUDID[k] = key.Result[k];
                    _tempCoins = _tempPurchasesOnUDID.Get<int>("COINS");
                    Debug.Log(_tempCoins);

                    _tempScore = _tempPurchasesOnUDID.Get<int>("HIGHSCORE");
                    Debug.Log(_tempScore);

                }).ContinueWith(updatePurchasesOnUDID =>
                {
                    // Resets each stat on the device-id row and saves it, so after the merge those
                    // values live only in the Facebook row.
                    _tempPurchasesOnUDID["COINS"] = 0;
                    _tempPurchasesOnUDID["HIGHSCORE"] = 0;

                    _tempPurchasesOnUDID["STEAMBED"] = 0;

                    _tempPurchasesOnUDID["SPIKYBED"] = 0;

                    _tempPurchasesOnUDID["CHAINSAWBED"] = 0;

                    _tempPurchasesOnUDID["DUALCHAINSAWBED"] = 0;

                    _tempPurchasesOnUDID["COFFINBED"] = 0;

                    _tempPurchasesOnUDID["AK47"] = 0;

                    _tempPurchasesOnUDID["CROSSBOW"] = 0;

                    _tempPurchasesOnUDID["SHOTGUN"] = 0;

                    _tempPurchasesOnUDID["REVOLVER"] = 0;

                    _tempPurchasesOnUDID["HEALTH"] = 0;

                    _tempPurchasesOnUDID["KEY"] = 0;

                    _tempPurchasesOnUDID["SPEEDMOVE"] = 0;

                    _tempPurchasesOnUDID["CAGE"] = 0;

                    _tempPurchasesOnUDID["ZOMBIEHEAD"] = 0;

                    _tempPurchasesOnUDID["NAME"] = string.Empty;
                    _tempPurchasesOnUDID["ADSFREE"] = 0;
                    _tempPurchasesOnUDID.SaveAsync();

                    // Marks the account as linked before MergeStats starts, which stops Start and
                    // OnClick from calling the SDK again.
                    PlayerPrefs.SetInt("FB_ID_EXIST", 1);
                    StartCoroutine("MergeStats");
                });


            }
            else
            {
                Get500Coins.SetActive(false);
                // Grants the connect bonus, so 250 saved coins become 250 + 3000 = 3250, then
                // calls updateCoins.setCoins.
                PlayerPrefs.SetInt("C_COINS", PlayerPrefs.GetInt("C_COINS", 0) + giveCoinsOnFBConnect);
                updateCoins.setCoins();
                ParseObject _tempFBidToServer = new ParseObject("ZombieStats");

                Debug.Log("in fb else");
                // Reclaims the device-id row: its FBID becomes the stored Facebook id and its NAME
                // the stored first name. These fall back to the device identifier and "Guest" if
                // idCallback has not stored them yet.
                ParseQuery<ParseObject> query1 = ParseObject.GetQuery("ZombieStats")
                                                .WhereEqualTo("FBID", SystemInfo.deviceUniqueIdentifier);
                    query1.FirstAsync().ContinueWith(fbidtoserver =>
                    {
                        _tempFBidToServer = fbidtoserver.Result;
                    }).ContinueWith(savefbid =>
                    {
                        _tempFBidToServer["FBID"] = PlayerPrefs.GetString("C_UNIQUEID", SystemInfo.deviceUniqueIdentifier);

                        _tempFBidToServer["NAME"] = PlayerPrefs.GetString("C_NAME", "Guest");
                        Debug.Log("ho gea");
                        _tempFBidToServer.SaveAsync();

                        // Shows the local high score, since no merge took place in this branch.
                        ProfileScore.text = "Score    " + PlayerPrefs.GetInt("C_HIGHSCORE", 0);
                        PlayerPrefs.SetInt("FB_ID_EXIST", 1);
                        Loading.SetActive(false);
                        POPUP.SetActive(false);
                        PlayerPrefs.SetInt("Sealed", 0);
                        PlayerPrefs.SetInt("Posted", 0);
                    });
            }
        }, TaskContinuationOptions.ExecuteSynchronously
        );

        yield return null;
    }

    /// <summary>
    /// Folds the pre-zero device values into the row keyed by the Facebook id and mirrors each
    /// result into PlayerPrefs under a C_ prefix, then saves the row.
    /// </summary>
    IEnumerator MergeStats()
    {
        ParseObject mergeStats = new ParseObject("ZombieStats");
        Debug.Log("merging");

        ParseQuery<ParseObject> query3 = ParseObject.GetQuery("ZombieStats")
                                        .WhereEqualTo("FBID", FB.UserId);
        // Waits for the query, so both callbacks run at once on Unity's main thread.
        Task<ParseObject> lookup = query3.FirstAsync();
        while (!lookup.IsCompleted) yield return null;
        lookup.ContinueWith(merging =>
        {
            mergeStats = merging.Result;

        }, TaskContinuationOptions.ExecuteSynchronously)
            .ContinueWith(done =>
            {
                // Coins add up, so 1200 on the Facebook row plus 300 from the device gives 1500,
                // both locally and on the server.
                PlayerPrefs.SetInt("C_COINS", mergeStats.Get<int>("COINS") + _tempCoins);
                mergeStats["COINS"] = mergeStats.Get<int>("COINS") + _tempCoins;
                Debug.Log(mergeStats.Get<int>("COINS") + _tempCoins);

                // High score takes the larger of the two: device 900 over Facebook 700 writes 900,
                // and a tie keeps the Facebook value.
                if (_tempScore > mergeStats.Get<int>("HIGHSCORE"))
                {
                    mergeStats["HIGHSCORE"] = _tempScore;
                    PlayerPrefs.SetInt("C_HIGHSCORE", _tempScore);
                }
                else
                {
                    PlayerPrefs.SetInt("C_HIGHSCORE", mergeStats.Get<int>("HIGHSCORE"));
                }
                ProfileScore.text = "Score    " + PlayerPrefs.GetInt("C_HIGHSCORE", 0);

                // Hides the loading indicator and the popup once coins and score are written
                // locally.
                Loading.SetActive(false);
                POPUP.SetActive(false);

                // One-off items keep a Facebook value of 1, and any other value is replaced by the
                // device value, so a 1 on either side ends as 1.
                if (mergeStats.Get<int>("STEAMBED") != 1)
                {
                    mergeStats["STEAMBED"] = CopyPurchaseOnUDID.Get<int>("STEAMBED");
                    PlayerPrefs.SetInt("C_STEAMBED", CopyPurchaseOnUDID.Get<int>("STEAMBED"));
                }
                if (mergeStats.Get<int>("SPIKYBED") != 1)
                {
                    mergeStats["SPIKYBED"] = CopyPurchaseOnUDID.Get<int>("SPIKYBED");
                    PlayerPrefs.SetInt("C_SPIKYBED", CopyPurchaseOnUDID.Get<int>("SPIKYBED"));
                }
                if (mergeStats.Get<int>("CHAINSAWBED") != 1)
                {
                    mergeStats["CHAINSAWBED"] = CopyPurchaseOnUDID.Get<int>("CHAINSAWBED");
                    PlayerPrefs.SetInt("C_CHAINSAWBED", CopyPurchaseOnUDID.Get<int>("CHAINSAWBED"));
                }
                if (mergeStats.Get<int>("DUALCHAINSAWBED") != 1)
                {
                    mergeStats["DUALCHAINSAWBED"] = CopyPurchaseOnUDID.Get<int>("DUALCHAINSAWBED");
                    PlayerPrefs.SetInt("C_DUALCHAINSAWBED", CopyPurchaseOnUDID.Get<int>("DUALCHAINSAWBED"));
                }
                if (mergeStats.Get<int>("COFFINBED") != 1)
                {
                    mergeStats["COFFINBED"] = CopyPurchaseOnUDID.Get<int>("COFFINBED");
                    PlayerPrefs.SetInt("C_COFFINBED", CopyPurchaseOnUDID.Get<int>("COFFINBED"));
                }
                if (mergeStats.Get<int>("AK47") != 1)
                {
                    mergeStats["AK47"] = CopyPurchaseOnUDID.Get<int>("AK47");
                    PlayerPrefs.SetInt("C_AK47", CopyPurchaseOnUDID.Get<int>("AK47"));
                }
                if (mergeStats.Get<int>("CROSSBOW") != 1)
                {
                    mergeStats["CROSSBOW"] = CopyPurchaseOnUDID.Get<int>("CROSSBOW");
                    PlayerPrefs.SetInt("C_CROSSBOW", CopyPurchaseOnUDID.Get<int>("CROSSBOW"));
                }
                if (mergeStats.Get<int>("SHOTGUN") != 1)
                {
                    mergeStats["SHOTGUN"] = CopyPurchaseOnUDID.Get<int>("SHOTGUN");
                    PlayerPrefs.SetInt("C_SHOTGUN", CopyPurchaseOnUDID.Get<int>("SHOTGUN"));
                }
                if (mergeStats.Get<int>("REVOLVER") != 1)
                {
                    mergeStats["REVOLVER"] = CopyPurchaseOnUDID.Get<int>("REVOLVER");
                    PlayerPrefs.SetInt("C_REVOLVER", CopyPurchaseOnUDID.Get<int>("REVOLVER"));
                }
                if (mergeStats.Get<int>("ADSFREE") != 1)
                {
                    mergeStats["ADSFREE"] = CopyPurchaseOnUDID.Get<int>("ADSFREE");
                    PlayerPrefs.SetInt("C_ADSFREE", CopyPurchaseOnUDID.Get<int>("ADSFREE"));
                }

                // Counted items are summed instead, so 2 health on Facebook plus 3 from the device
                // gives 5.
                mergeStats["HEALTH"] = mergeStats.Get<int>("HEALTH") + CopyPurchaseOnUDID.Get<int>("HEALTH");
                PlayerPrefs.SetInt("C_HEALTH", mergeStats.Get<int>("HEALTH"));

                mergeStats["KEY"] = mergeStats.Get<int>("KEY") + CopyPurchaseOnUDID.Get<int>("KEY");
                PlayerPrefs.SetInt("C_KEY", mergeStats.Get<int>("KEY"));

                mergeStats["SPEEDMOVE"] = mergeStats.Get<int>("SPEEDMOVE") + CopyPurchaseOnUDID.Get<int>("SPEEDMOVE");
                PlayerPrefs.SetInt("C_SPEEDMOVE", mergeStats.Get<int>("SPEEDMOVE"));

                mergeStats["CAGE"] = mergeStats.Get<int>("CAGE") + CopyPurchaseOnUDID.Get<int>("CAGE");
                PlayerPrefs.SetInt("C_CAGE", mergeStats.Get<int>("CAGE"));

                mergeStats["ZOMBIEHEAD"] = mergeStats.Get<int>("ZOMBIEHEAD") + CopyPurchaseOnUDID.Get<int>("ZOMBIEHEAD");
                PlayerPrefs.SetInt("C_ZOMBIEHEAD", mergeStats.Get<int>("ZOMBIEHEAD"));

                // Calls updateCoins.setCoins after C_COINS has been updated, then saves the merged
                // row.
                updateCoins.setCoins();
                mergeStats.SaveAsync();

                PlayerPrefs.SetInt("Sealed", 0);
                PlayerPrefs.SetInt("Posted", 0);

            }, TaskContinuationOptions.ExecuteSynchronously);
        yield return null;
    }
}
