/*
 * Starts a coroutine that waits one frame and does nothing else.
 */
using UnityEngine;
using System.Collections;

public class Post2Amazon : MonoBehaviour {

    void Start ()
    {

    }

    public void PostStatsAmazon()
    {
        StartCoroutine("PostStatsThread");
    }

    IEnumerator PostStatsThread()
    {
        yield return null;
    }

}
