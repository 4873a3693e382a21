/*
 * Syncs the player's saved progress with a Parse "ZombieStats" row keyed by FBID. Start runs the
 * sync only while "Sealed" is 0 and "Posted" is 1, and it marks C_COLT as 1 on every start. If the
 * lookup succeeds, the row's fields overwrite the local C_ PlayerPrefs keys. If it fails, a new
 * row is built from the local values and saved. Either branch sets Sealed to 1, so later starts
 * skip the sync.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System;
using System.Threading.Tasks;

public class Cache : MonoBehaviour {



	// Use this for initialization
	void Start () {
		// On a first run neither key exists, so the defaults 0 and 1 start the sync.
		if(PlayerPrefs.GetInt("Sealed",0)== 0 && PlayerPrefs.GetInt("Posted",1)==1) 
		{
			StartCoroutine("SyncCacheFile");
		}
		PlayerPrefs.SetInt("C_COLT",1);
		}

	IEnumerator SyncCacheFile()
	{		
		ParseQuery<ParseObject> query = ParseObject.GetQuery("ZombieStats")
			.WhereEqualTo("FBID",PlayerPrefs.GetString("C_UNIQUEID",SystemInfo.deviceUniqueIdentifier));
			// The coroutine waits for the query, so this callback runs at once on Unity's main thread.
			Task<ParseObject> lookup = query.FirstAsync();
			while(!lookup.IsCompleted) yield return null;
			lookup.ContinueWith(row => 
		{
			// A null Exception means the lookup found a row, and Result holds it; local prefs then
			// mirror the server, and Posted is set to 0.
			if(row.Exception == null)
	        {
				Debug.Log("Cache if");
				PlayerPrefs.SetString("C_NAME",row.Result.Get<string>("NAME"));
        		PlayerPrefs.SetString("C_UNIQUEID",row.Result.Get<string>("FBID"));
				PlayerPrefs.SetString("C_UDID",SystemInfo.deviceUniqueIdentifier);
				PlayerPrefs.SetInt("C_HIGHSCORE",row.Result.Get<int>("HIGHSCORE"));
				PlayerPrefs.SetInt("C_COINS",row.Result.Get<int>("COINS"));
				PlayerPrefs.SetInt("C_STEAMBED",row.Result.Get<int>("STEAMBED"));
				PlayerPrefs.SetInt("C_SPIKYBED",row.Result.Get<int>("SPIKYBED"));
				PlayerPrefs.SetInt("C_CHAINSAWBED",row.Result.Get<int>("CHAINSAWBED"));
				PlayerPrefs.SetInt("C_DUALCHAINSAWBED",row.Result.Get<int>("DUALCHAINSAWBED"));
				PlayerPrefs.SetInt("C_COFFINBED",row.Result.Get<int>("COFFINBED"));
				PlayerPrefs.SetInt("C_AK47",row.Result.Get<int>("AK47"));
				PlayerPrefs.SetInt("C_CROSSBOW",row.Result.Get<int>("CROSSBOW"));
				PlayerPrefs.SetInt("C_SHOTGUN",row.Result.Get<int>("SHOTGUN"));
				PlayerPrefs.SetInt("C_REVOLVER",row.Result.Get<int>("REVOLVER"));
				PlayerPrefs.SetInt("C_HEALTH",row.Result.Get<int>("HEALTH"));
				PlayerPrefs.SetInt("C_KEY",row.Result.Get<int>("KEY"));
				PlayerPrefs.SetInt("C_SPEEDMOVE",row.Result.Get<int>("SPEEDMOVE"));
				PlayerPrefs.SetInt("C_CAGE",row.Result.Get<int>("CAGE"));
				PlayerPrefs.SetInt("C_ZOMBIEHEAD",row.Result.Get<int>("ZOMBIEHEAD"));
				PlayerPrefs.SetInt("C_ADSFREE",row.Result.Get<int>("ADSFREE"));
				PlayerPrefs.SetInt("Sealed",1);
				PlayerPrefs.SetInt("Posted",0);
				Debug.Log(row.Result.Get<int>("HIGHSCORE"));
				Debug.Log(PlayerPrefs.GetInt("C_HIGHSCORE",0));
	        }
	        else
	        {	
				// Pushes local values to a new row, using "Guest", the device identifier or 0
				// wherever a key was never stored.
				Debug.Log("Cache Else");
				ParseObject syncRow = new ParseObject("ZombieStats");
				syncRow["NAME"] = PlayerPrefs.GetString("C_NAME","Guest");
				syncRow["FBID"] = PlayerPrefs.GetString("C_UNIQUEID",SystemInfo.deviceUniqueIdentifier);
				syncRow["UDID"] = PlayerPrefs.GetString("C_UDID",SystemInfo.deviceUniqueIdentifier);
				syncRow["HIGHSCORE"] = PlayerPrefs.GetInt("C_HIGHSCORE",0);
				syncRow["COINS"] = PlayerPrefs.GetInt("C_COINS",0);
				syncRow["STEAMBED"] = PlayerPrefs.GetInt("C_STEAMBED",0);
				syncRow["SPIKYBED"] = PlayerPrefs.GetInt("C_SPIKYBED",0);
				syncRow["CHAINSAWBED"] = PlayerPrefs.GetInt("C_CHAINSAWBED",0);
				syncRow["DUALCHAINSAWBED"] = PlayerPrefs.GetInt("C_DUALCHAINSAWBED",0);
				syncRow["COFFINBED"] = PlayerPrefs.GetInt("C_COFFINBED",0);
				syncRow["AK47"] = PlayerPrefs.GetInt("C_AK47",0);
				syncRow["CROSSBOW"] = PlayerPrefs.GetInt("C_CROSSBOW",0);
				syncRow["SHOTGUN"] = PlayerPrefs.GetInt("C_SHOTGUN",0);
				syncRow["REVOLVER"] = PlayerPrefs.GetInt("C_REVOLVER",0);
				syncRow["HEALTH"] = PlayerPrefs.GetInt("C_HEALTH",0);
				syncRow["KEY"] = PlayerPrefs.GetInt("C_KEY",0);
				syncRow["SPEEDMOVE"] = PlayerPrefs.GetInt("C_SPEEDMOVE",0);
				syncRow["CAGE"] = PlayerPrefs.GetInt("C_CAGE",0);
				syncRow["ZOMBIEHEAD"] = PlayerPrefs.GetInt("C_ZOMBIEHEAD",0);
				syncRow["ADSFREE"] = PlayerPrefs.GetInt("C_ADSFREE",0);
				// The save is not awaited, so Posted and Sealed are set here whether or not it
				// later succeeds.
				syncRow.SaveAsync();
				PlayerPrefs.SetInt("Posted",1);
				PlayerPrefs.SetInt("Sealed",1);
	        }
       
		}, TaskContinuationOptions.ExecuteSynchronously);
		yield return null;
	}
}
