/*
 * Captures the screen to a PNG and hands it to Android's share sheet with a caption built from the
 * current score or level result, and also pays a coin reward. Each public entry point starts a
 * coroutine: startScreening writes the image, startCapture and startCaptureLevels build and fire
 * an ACTION_SEND intent that points at a file of the same name under persistentDataPath, and
 * giveSomeCoins pays out. The Java calls are skipped when running in the editor.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class Share : MonoBehaviour {
	private bool isProcessing = false;
	
	private Texture2D screenTexture;
	
	private byte[] dataToSave;
	
	private string destination;
	// Use this for initialization
	public void startCapture(){
		// Stores only the two-digit day of the month, so on the 7th lastShare holds "07"; month
		// and year are not kept.
		string Today = System.DateTime.Now.ToString("dd");
		PlayerPrefs.SetString("lastShare",Today);
		StartCoroutine(ShareScreenshot());
	}
	public void startCaptureLevels(){
		StartCoroutine(ShareScreenshotLevels());

	}
	
	public void startScreening(){
		StartCoroutine(GetScreen());
	}
	/// <summary>
	/// Yields before capturing so the capture happens on a later frame; the file name matches the
	/// one the share coroutines attach.
	/// </summary>
	public IEnumerator GetScreen(){
		yield return new WaitForSeconds (0.01f);
		Application.CaptureScreenshot("quby.png");
		Debug.Log ("GetSCREEN");
		yield return new WaitForSeconds (0.01f);
	}
	public void giveSomeCoins(){
		StartCoroutine(GiveCoins());
	}
	IEnumerator GiveCoins(){
		yield return new WaitForSeconds (0.5f);
		// Reads, increments and writes back the stored total, e.g. 35 becomes 55; the counter text
		// is then refreshed from the stored value.
		int thisCoins = PlayerPrefs.GetInt("coins");
		thisCoins +=20;
		PlayerPrefs.SetInt("coins",thisCoins);
		GameObject.FindGameObjectWithTag("Player").GetComponent<characterControllerSurvive>().coinText.text = PlayerPrefs.GetInt("coins").ToString();
		// GameObject.Find returns only active objects, so EndShare must still be active here or
		// this line throws.
		GameObject.Find("EndShare").SetActive(false);
	}
	public IEnumerator ShareScreenshot(){
		destination =Path.Combine (Application.persistentDataPath,"quby.png");
		isProcessing = true;
		yield return new WaitForSeconds (0.01f);
		if(!Application.isEditor){
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);

			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
			// The score comes from the Player-tagged object's characterControllerSurvive, so that
			// component must be in the scene.
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"I got "+GameObject.FindGameObjectWithTag("Player").GetComponent<characterControllerSurvive>().score+" points in the arcade mode #Quby the Cube Jumper! \r\n http://play.google.com/store/apps/details?id=com.tallemex.quby");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),"Quby");
			intentObject.Call<AndroidJavaObject>("setType","image/png");


			// startActivity needs an Activity, and UnityPlayer.currentActivity supplies the game's
			// running one.
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",intentObject);
		}
		isProcessing = false;
		
		yield return new WaitForSeconds (0.01f);
	}
	public IEnumerator ShareScreenshotLevels(){
		yield return new WaitForSeconds (0.01f);
		destination =Path.Combine (Application.persistentDataPath,"quby.png");
		isProcessing = true;
		yield return new WaitForSeconds (0.01f);
		if(!Application.isEditor){
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
			// Same intent as ShareScreenshot, except that the caption reads thisLevel from the
			// enemyController object and starsCollected from the player's
			// characterControllerLevel.
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"I completed level "+ GameObject.Find("enemyController").GetComponent<leveControllerLevels>().thisLevel + " with " + GameObject.FindGameObjectWithTag("Player").GetComponent<characterControllerLevel>().starsCollected + " stars puzzle mode of #Quby the Cube Jumper \r\n http://play.google.com/store/apps/details?id=com.tallemex.quby");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),"Quby");
			intentObject.Call<AndroidJavaObject>("setType","image/png");
			
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",intentObject);
		}
		isProcessing = false;

	}
}
