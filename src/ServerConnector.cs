/*
 * Pings a fixed host. If the reply arrives within four seconds, it sends OnPingSuccess to the
 * GameObject of the script that asked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServerConnector : MonoBehaviour {

    static float timeTaken;
    static float maxTime=4;
    void Start ()
    {
	}
	
	public static void CheckForMasterServer(MonoBehaviour script)
    {
        // The coroutine runs on the caller's script, so it stops if that script's object is
        // destroyed or deactivated.
        script.StartCoroutine(CRCheckForMasterServer(script));
    }

    public static IEnumerator CRCheckForMasterServer(MonoBehaviour script)
    {
        Ping masterServer = new Ping("10.0.0.113");
        timeTaken = 0f;
        while (!masterServer.isDone)
        {
            timeTaken += Time.deltaTime;
            if (timeTaken > maxTime)
            {
                Debug.Log("no connection");
                break;
            }
            yield return null;
        }
        // A timed-out run leaves timeTaken above maxTime, so it skips this message.
        if (timeTaken < maxTime)
        {
            Debug.Log("access to master server, done");
            script.SendMessage("OnPingSuccess");
        }
    }
}
