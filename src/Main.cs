/*
 * Awake publishes the instance; Vibrate buzzes only while the saved enableVibrate setting is on.
 */
using UnityEngine;

// Mainシーンの管理
public class Main : MonoBehaviour {

	public static Main instance;
	public Transform uiroot;

	void Awake () {
		instance = this;
	}

	public void Vibrate () {
		if (UserData.instance.data.enableVibrate) {
			Handheld.Vibrate ();
		}
	}
}
