/*
 * Builds the first scene's objects by hand: a UI root holding a start button and a clear black
 * front fade, a splash image, four manager objects and an InitGame wired to the UI. The InitGame
 * object stays inactive while its component is added and its five references are set, so the
 * engine sends its Awake only at SetActive(true), with every field already filled.
 */
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds the first scene as Unity loads it, each field set before its object wakes.
public static class FirstScene {

	public static InitGame Build () {
		GameObject uiroot = new GameObject ("UIRoot");
		GameObject splash = new GameObject ("SplashCanvas");
		splash.AddComponent<Image> ();
		GameObject button = Child ("StartButton", uiroot);
		GameObject fade = Child ("FrontFade", uiroot);
		fade.AddComponent<Image> ().color = new Color (0, 0, 0, 0);
		fade.AddComponent<FadeUIImage> ();

		// the managers that live across scenes
		GameObject bgm = new GameObject ("BGMManager");
		bgm.AddComponent<AudioSource> ();
		bgm.AddComponent<BGMManager> ();
		new GameObject ("AdsController").AddComponent<AdsController> ();
		new GameObject ("AdStirIntegration").AddComponent<AdStirIntegration> ();
		new GameObject ("LocalNotificationManager").AddComponent<LocalNotificationManager> ();

		GameObject obj = new GameObject ("InitGame");
		obj.SetActive (false);
		InitGame init = obj.AddComponent<InitGame> ();
		init.splashImage = splash;
		init.startButton = button.AddComponent<Button> ();
		init.startButtonText = Child ("Text", button).AddComponent<Text> ();
		init.uiroot = uiroot.transform;
		init.frontFade = fade;
		obj.SetActive (true);
		return init;
	}

	/// <summary>
	/// Parents with worldPositionStays false, so the child keeps its local position.
	/// </summary>
	static GameObject Child (string name, GameObject parent) {
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent.transform, false);
		return obj;
	}
}
