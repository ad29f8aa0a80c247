/*
 * Plays video from the source loaded last: an AdStir load clears useReserve, a Tapjoy load sets
 * it, and ShowVideoAds reads it. Awake publishes the instance and keeps it across scene loads.
 */
using UnityEngine;

// 動画広告の管理。AdStirが主、読み込みに失敗したらTapjoyを予備に使う
public class AdsController : MonoBehaviour {

	public static AdsController instance;
	public bool checkShowAuthenticity;
	public bool ShowVideoFlg;
	private bool useReserve;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LoadNewVideoKind () {
		useReserve = false;
		AdStirIntegration.instance.Load ();
	}

	public void LoadVideoAdsReserve () {
		useReserve = true;
		TapjoyIntegration.LoadContent_video ();
	}

	public void ShowVideoAds () {
		ShowVideoFlg = true;
		checkShowAuthenticity = true;
		if (useReserve) {
			TapjoyIntegration.showContent_video ();
		} else {
			AdStirIntegration.instance.Show ();
		}
	}

	// 最後まで視聴された：報酬を渡し、次の動画を読み込んでおく
	public void VideoAdsComplete () {
		Debug.Log ("Video reward given.");
		// Reloading clears useReserve, so the next video after a reward comes from AdStir again.
		LoadNewVideoKind ();
	}
}
