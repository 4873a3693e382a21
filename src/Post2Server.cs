/*
 * Uploads the player's locally stored stats and item counts to the Parse class "ZombieStats",
 * keyed by a stored unique ID. StartPosting starts OnPingSuccess only while the "Sealed" pref is
 * 0. The coroutine looks up the first row whose FBID matches and updates it if the lookup
 * succeeds; otherwise it creates a new row. Creating a row sets Sealed to 1, which blocks further
 * uploads until the pref is cleared again, as RedeemCoins does. Every value is read from
 * PlayerPrefs when the continuation runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Parse;

public class Post2Server : MonoBehaviour
{
    private ParseQuery<ParseObject> query;
    private int _temp;
    public void StartPosting()
    {
        // The default of 0 means a device that has never created a row is allowed to post.
        if (PlayerPrefs.GetInt("Sealed", 0) == 0)
        {
            StartCoroutine("OnPingSuccess");
        }
    }


    IEnumerator OnPingSuccess()
    {
        Debug.Log("Hurrah");
        // The key is the C_UNIQUEID pref, falling back to the device identifier when it is unset.
        // The FBID written below uses the same expression, so an inserted row is found by the next
        // lookup.
        query =  ParseObject.GetQuery("ZombieStats").WhereEqualTo("FBID",PlayerPrefs.GetString("C_UNIQUEID", SystemInfo.deviceUniqueIdentifier));
        // Waits for the query, so the callback runs at once on Unity's main thread.
        Task<ParseObject> lookup = query.FirstAsync();
        while (!lookup.IsCompleted) yield return null;
        lookup.ContinueWith(row =>
        {
            Debug.Log(row.Exception);
            // A lookup that faults for any reason takes the else branch and inserts a new row.
            if (row.Exception == null)
            {
                Debug.Log("if");
                // On the update path NAME defaults to "Guest" but to an empty string on insert,
                // and UDID is the current device identifier rather than the C_UDID pref.
                row.Result["NAME"] = PlayerPrefs.GetString("C_NAME", "Guest");
                row.Result["FBID"] = PlayerPrefs.GetString("C_UNIQUEID", SystemInfo.deviceUniqueIdentifier);
                row.Result["UDID"] = SystemInfo.deviceUniqueIdentifier;
                row.Result["HIGHSCORE"] = PlayerPrefs.GetInt("C_HIGHSCORE", 0);
                Debug.Log(PlayerPrefs.GetInt("C_COINS", 0));
                row.Result["COINS"] = PlayerPrefs.GetInt("C_COINS", 0);
                row.Result["STEAMBED"] = PlayerPrefs.GetInt("C_STEAMBED", 0);
                row.Result["SPIKYBED"] = PlayerPrefs.GetInt("C_SPIKYBED", 0);
                row.Result["CHAINSAWBED"] = PlayerPrefs.GetInt("C_CHAINSAWBED", 0);
                row.Result["DUALCHAINSAWBED"] = PlayerPrefs.GetInt("C_DUALCHAINSAWBED", 0);
                row.Result["COFFINBED"] = PlayerPrefs.GetInt("C_COFFINBED", 0);
                row.Result["AK47"] = PlayerPrefs.GetInt("C_AK47", 0);
                row.Result["CROSSBOW"] = PlayerPrefs.GetInt("C_CROSSBOW", 0);
                row.Result["SHOTGUN"] = PlayerPrefs.GetInt("C_SHOTGUN", 0);
                row.Result["REVOLVER"] = PlayerPrefs.GetInt("C_REVOLVER", 0);
                row.Result["HEALTH"] = PlayerPrefs.GetInt("C_HEALTH", 0);
                row.Result["KEY"] = PlayerPrefs.GetInt("C_KEY", 0);
                row.Result["SPEEDMOVE"] = PlayerPrefs.GetInt("C_SPEEDMOVE", 0);
                row.Result["CAGE"] = PlayerPrefs.GetInt("C_CAGE", 0);
                row.Result["ZOMBIEHEAD"] = PlayerPrefs.GetInt("C_ZOMBIEHEAD", 0);
                row.Result["ADSFREE"] = PlayerPrefs.GetInt("C_ADSFREE", 0);
                // The save task is not awaited, so Posted is set when the save starts. Sealed
                // stays unchanged on this path, so later calls can update the row again.
                row.Result.SaveAsync();
                Debug.Log("Posted");
                PlayerPrefs.SetInt("Posted", 1);
            }
            else
            {
                Debug.Log("else");
                ParseObject obj = new ParseObject("ZombieStats");
                obj["NAME"] = PlayerPrefs.GetString("C_NAME", string.Empty);
                obj["FBID"] = PlayerPrefs.GetString("C_UNIQUEID", SystemInfo.deviceUniqueIdentifier);
                obj["UDID"] = PlayerPrefs.GetString("C_UDID", SystemInfo.deviceUniqueIdentifier);
                obj["HIGHSCORE"] = PlayerPrefs.GetInt("C_HIGHSCORE", 0);
                obj["COINS"] = PlayerPrefs.GetInt("C_COINS", 0);
                obj["STEAMBED"] = PlayerPrefs.GetInt("C_STEAMBED", 0);
                obj["SPIKYBED"] = PlayerPrefs.GetInt("C_SPIKYBED", 0);
                obj["CHAINSAWBED"] = PlayerPrefs.GetInt("C_CHAINSAWBED", 0);
                obj["DUALCHAINSAWBED"] = PlayerPrefs.GetInt("C_DUALCHAINSAWBED", 0);
                obj["COFFINBED"] = PlayerPrefs.GetInt("C_COFFINBED", 0);
                obj["AK47"] = PlayerPrefs.GetInt("C_AK47", 0);
                obj["CROSSBOW"] = PlayerPrefs.GetInt("C_CROSSBOW", 0);
                obj["SHOTGUN"] = PlayerPrefs.GetInt("C_SHOTGUN", 0);
                obj["REVOLVER"] = PlayerPrefs.GetInt("C_REVOLVER", 0);
                obj["HEALTH"] = PlayerPrefs.GetInt("C_HEALTH", 0);
                obj["KEY"] = PlayerPrefs.GetInt("C_KEY", 0);
                obj["SPEEDMOVE"] = PlayerPrefs.GetInt("C_SPEEDMOVE", 0);
                obj["CAGE"] = PlayerPrefs.GetInt("C_CAGE", 0);
                obj["ZOMBIEHEAD"] = PlayerPrefs.GetInt("C_ZOMBIEHEAD", 0);
                obj["ADSFREE"] = PlayerPrefs.GetInt("C_ADSFREE", 0);
                obj.SaveAsync();
                // Only insertion sets Sealed, so StartPosting does nothing after a row has been
                // created.
                PlayerPrefs.SetInt("Sealed", 1);
                PlayerPrefs.SetInt("Posted", 1);
            }
        }, TaskContinuationOptions.ExecuteSynchronously);
        yield return null;
    }
}
