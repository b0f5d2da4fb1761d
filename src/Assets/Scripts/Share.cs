/*
 * Shares from an Android device. ButtonShare hides the button and starts the ShareScreenshot
 * coroutine unless one is already running. The coroutine waits for the frame to finish rendering,
 * then captures the screen as a PNG in the persistent data folder. It builds an ACTION_SEND intent
 * for images, attaches the file's URI when the file exists, and launches it from Unity's current
 * activity before restoring the button. shareText sends a plain-text intent carrying the subject
 * and body fields instead.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using UnityEngine.UI;
using System;

public class Share : MonoBehaviour {

	private bool isProcessing = false;

	public Image buttonShare;

	public string mensaje;

	string subject = "Game GOALBALL";
	string body = "https://play.google.com/store/apps/details?id=com.valrelix";

	public void ButtonShare()
	{
		// The button is hidden even when a capture is already running; that running coroutine
		// shows it again at its end.
		buttonShare.enabled = false;

		//Check if it is not already processing the screenshots
		if (!isProcessing)
		{
			StartCoroutine(ShareScreenshot());
		}
	}



	public IEnumerator ShareScreenshot()
	{
		// Blocks a second coroutine from starting until this one reaches its end.
		isProcessing = true;
		
		// wait for graphics to render
		yield return new WaitForEndOfFrame();

		/* Create a texture the size of the screen, RGB24 format,
        Reading () pixels from the current frame buffer and store it in our texture2D
        Applying and then convert it to PNG format with EncodeToPNG () Byte [] */
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		// ReadPixels copies the rendered frame, so it must run after WaitForEndOfFrame; RGB24
		// drops alpha.
		screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();
		byte[] dataToSave = screenTexture.EncodeToPNG();

		// save our test image  Application.persistentDataPath
		String path = Application.persistentDataPath+"/img"+DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png";
		File.WriteAllBytes(path, dataToSave);

		// Intent : Android object
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));

		intentObject.Call<AndroidJavaObject> ("setType", "image/*");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "Media Sharing ");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), "Media Sharing ");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "Media Sharing Android Demo");

		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");

		AndroidJavaObject fileObject = new AndroidJavaObject ("java.io.File",path);
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("fromFile", fileObject);

		// If the file is missing, the intent still launches, only without an attached image.
		bool fileExist = fileObject.Call<bool> ("exists");

		Debug.Log("File exist : "+fileExist);


		// putExtra
		if (fileExist) {
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
		}

		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");

		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);

		// Resetting here, after startActivity, means the guard covers the whole capture and
		// launch.
		isProcessing = false;
		buttonShare.enabled = true;
	}


	public void shareText()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"),subject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"),body);
		
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		currentActivity.Call ("startActivity", intentObject);

	}
}
