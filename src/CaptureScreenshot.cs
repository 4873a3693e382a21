/*
 * Saves the screen as Dead.png under persistentDataPath. It waits for the end of the frame so
 * rendering is complete, copies the pixels into a temporary texture, encodes it as PNG, destroys
 * the texture and writes the file.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class CaptureScreenshot : MonoBehaviour {
	
	public void CaptureScreenShot()
	{
		StartCoroutine("StartCapturingScreen");
	}

	IEnumerator StartCapturingScreen()
	{
		yield return new WaitForEndOfFrame ();
		
		int width = Screen.width;
		int height = Screen.height;
		
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		File.WriteAllBytes(Application.persistentDataPath + "//Dead.png", bytes);
	
	}
}
