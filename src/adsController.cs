using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class adsController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Debug.Log(gameObject.name+ "shprrrrrrŕrrrr");
		// Ads are set up only on platforms that support them.
		if (UnityEngine.Advertisements.Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Does nothing unless an ad is ready. For an ad watched to the end, the callback hides
	/// EndADS, clears TextLose1, adds 30 coins and saves. EndADS must be active for
	/// GameObject.Find to return it.
	/// </summary>
	public void showAds(){
		if(Advertisement.isReady()){
			StartCoroutine(gainCoins());
			ShowOptions options = new ShowOptions();
			options.pause = true;
			options.resultCallback =result => {
				if (result != ShowResult.Finished) return;
				GameObject.Find("EndADS").SetActive(false);
				Debug.Log("ADS Coin Giver Else");
				GameObject.Find("TextLose1").GetComponent<UnityEngine.UI.Text>().text = " ";
				int thisCoins = PlayerPrefs.GetInt("coins");
				thisCoins +=30;
				PlayerPrefs.SetInt("coins",thisCoins);
				GameObject.FindGameObjectWithTag("Player").GetComponent<characterControllerSurvive>().coinText.text = PlayerPrefs.GetInt("coins").ToString();
				PlayerPrefs.Save();
				Debug.Log("ADS"+result.ToString());
			};
			UnityEngine.Advertisements.Advertisement.Show(null,options);
		}
	}
	/// <summary>
	/// Polls isShowing: the first check comes at 2.5 s, then every 3 s while an ad is up (0.5 s
	/// plus 2.5 s in the restarted call).
	/// </summary>
	IEnumerator gainCoins(){
		yield return new WaitForSeconds(2.5f);
		if(Advertisement.isShowing){
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(gainCoins());
			Debug.Log("ADS Coin Giver Round");
		}
	}
}
