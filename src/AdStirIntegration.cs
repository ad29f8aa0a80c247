/*
 * Wraps a rewarded-video ad SDK for a single spot. Start registers the SDK callbacks and requests
 * a load. The callbacks then update the loaded, loadError and videoCompleteFlg flags and switch
 * the object on or off. Show waits one second, mutes the music and plays the ad. Completion is
 * routed through OnClose, which unmutes and asks AdsController for the reward only when the video
 * finished.
 */
using UnityEngine;
using System.Collections;

public class AdStirIntegration : MonoBehaviour {
	private const string media = "YOUR_ADSTIR_MEDIA_ID";
	private const int spot = 1;
	
	/// <summary>
	/// Set in Awake; DontDestroyOnLoad keeps this object alive across scene loads.
	/// </summary>
	public static AdStirIntegration instance;
	private AdstirVideoReward videoReward;
	public bool loaded;
	public bool loadError;
	public bool videoCompleteFlg;
    
	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject); // 非常に重要
	}

	// Use this for initialization
	public void Start () {
		// Stays inactive until OnLoad switches it on, so an active object means an ad is ready.
		gameObject.SetActive (false);

		AdstirVideoReward.SetMediaUserID ("Please Set Unique User Identifier");	// メディアユーザーIDを一意のユーザー識別子にするよう設定してください。

		AdstirVideoReward.Init (media, new int[]{spot});
		
		AdstirVideoReward.OnLoad = OnLoad;
		AdstirVideoReward.OnFailToLoad = OnFailToLoad;
		AdstirVideoReward.OnStart = OnStart;
		AdstirVideoReward.OnComplete = OnComplete;
		AdstirVideoReward.OnCancel = OnCancel;
		AdstirVideoReward.OnClose = OnClose;

		Load ();
    }
	
	
	public void Load(){

		Debug.Log ("############### AdStir Load");
		// No new request is made while an ad is loaded; clearing videoCompleteFlg here stops an
		// earlier view's reward from firing later.
		if (!loaded) {
			AdstirVideoReward.Load (spot);
			videoCompleteFlg = false;
			gameObject.SetActive (false);
		}
	}
	
	public void Show(){
		
		// Does nothing unless OnLoad has marked an ad as loaded.
		if (loaded) {
			InterstitialCompatibilityPlugin.InterstitialCompat();
			StartCoroutine (BeforeShowWait ());
		}
	}

	IEnumerator BeforeShowWait(){
		yield return new WaitForSeconds (1.0f);
		BGMManager.instance.Mute (true);
		AdstirVideoReward.Show (spot);
	}
	

	// 広告の受信に成功したら呼ばれる。
	public void OnLoad (int spot) {
		Debug.Log ("AdStir Loaded.");
		loaded = true;
		gameObject.SetActive (true);
	}

	// 広告の受信に失敗したら呼ばれる。
	public void OnFailToLoad (int spot) {
		Debug.Log ("AdStir Failed to load.");
		// A failed load hands over to AdsController's LoadVideoAdsReserve.
		loadError = true;
		loaded = false;
		AdsController.instance.LoadVideoAdsReserve ();
	}

	// ADスタートしたとき
	public void OnStart (int spot) {
		AdsController.instance.checkShowAuthenticity = false;
		Debug.Log ("AdStir Video Start.");
	}

	// ビデオ視聴完了時に呼ばれる
	public void OnComplete (int spot) {
		Debug.Log ("Rewarded");
		videoCompleteFlg = true;
		loaded = false;
		// Calls OnClose itself; if the SDK also calls OnClose, the flag is already false by then,
		// so VideoAdsComplete is not called a second time.
		OnClose (spot);
	}

	// 途中キャンセル？時
	public void OnCancel (int spot) {
		Debug.Log ("Canceld.");
		// A cancel leaves videoCompleteFlg false, so no reward is given.
		loaded = false;
		AdsController.instance.ShowVideoFlg = false;
		BGMManager.instance.Mute (false);
	}

	// ADCloseしたとき？
	public void OnClose (int spot) {

		Debug.Log ("Interstitial Closed.");
		AdsController.instance.ShowVideoFlg = false;
		BGMManager.instance.Mute (false);
		if (videoCompleteFlg) {
			// The flag is cleared before the reward call, so any repeated close cannot reward
			// twice.
			videoCompleteFlg = false;
			AdsController.instance.VideoAdsComplete ();
		}

	}

}
