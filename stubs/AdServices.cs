// Stand-ins for the ad services this game calls, which are not rebuilt here: the AdStir
// rewarded-video SDK (AdstirVideoReward), the interstitial phone plugin
// (InterstitialCompatibilityPlugin) and the Tapjoy integration of the reserve video (TapjoyIntegration).
using System;
using System.Collections;
using UnityEngine;

// Like the real service it answers on later frames, never inside the call: Load with OnLoad (a
// blank video is ready), Show with OnStart and, when the 5 s video ends, OnComplete.
public class AdstirVideoReward : MonoBehaviour {

	public static Action<int> OnLoad, OnFailToLoad, OnStart, OnComplete, OnCancel, OnClose;
	private static AdstirVideoReward service;

	public static void SetMediaUserID (string userID) { }

	public static void Init (string media, int[] spots) {
		GameObject obj = new GameObject ("AdstirVideoReward");
		DontDestroyOnLoad (obj);
		service = obj.AddComponent<AdstirVideoReward> ();
	}

	public static void Load (int spot) { service.StartCoroutine (Loading (spot)); }

	public static void Show (int spot) { service.StartCoroutine (Playing (spot)); }

	static IEnumerator Loading (int spot) {
		yield return null;
		OnLoad (spot);
	}

	static IEnumerator Playing (int spot) {
		yield return null;
		OnStart (spot);
		yield return new WaitForSeconds (5.0f);
		OnComplete (spot);
	}
}

public static class InterstitialCompatibilityPlugin {
	public static void InterstitialCompat () { Debug.Log ("InterstitialCompatibilityPlugin: InterstitialCompat"); }
}

public static class TapjoyIntegration {
	public static void LoadContent_video () { Debug.Log ("Tapjoy: loads a video"); }
	public static void showContent_video () { Debug.Log ("Tapjoy: shows the video"); }
}
