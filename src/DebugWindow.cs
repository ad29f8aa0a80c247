/*
 * Debug panel. Its buttons toggle the menu, step a stage/scene counter and jump there, or jump
 * using typed values. Others reset or complete the save data, toggle vibration and trigger ad
 * calls. Update counts frames per second and keeps a running sum, average, max and min, and OnGUI
 * draws FPS and the average along the top of the screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

[Serializable]
public class DebugWindow : MonoBehaviour {

	private int fps;
	private int lastFps;
	private int checksec;
	private int avg, sum, max, min, score;
	private float lastCheck;
    private UserData userData;
	
	public GameObject menuObj;
	public Text StageLabel ;
	public Text sceneLabel ;
	public Text StageInput;
	public Text sceneInput;

    private int stage = 1;
    private int scene = 1;
	private bool dispFlg;

	public int tutoProgress;
	public InputField expInputField;

	public static DebugWindow instance;

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
        userData = UserData.instance;
		lastCheck = 0.0f;
	}

	public void ResetButtonOnClick () {
        UserData.ResetData();
        // Also clears Unity's asset cache.
        Caching.CleanCache();
	}


	public void MenuOnClick () {
		dispFlg = ! dispFlg;
		menuObj.SetActive (dispFlg);
		// Opening the menu also removes the splash canvas if one exists.
		if ( GameObject.Find ("SplashCanvas") )
		{
			Destroy ( GameObject.Find ("SplashCanvas") );
		}
	}


	public void StageChange(int val ) 
	{
		// 0 increments and any other value decrements; no range check is applied here.
		if (val == 0) 
		{
			stage++;
		} else {
			stage--;
		}
		StageLabel.text = stage.ToString () ;

	}

	public void SceneChange ( int val ) {
		if( val == 0 )
		{
			scene++;
		}
		else
		{
			scene--;
		}
		sceneLabel.text = scene.ToString ();
	}

	
	public void JumpStage() {
        userData.data.stage = stage;
        userData.data.scene = scene;
        UserData.Save();
        SceneManager.LoadScene("Main");
    }

	public void JumpStateForInput() {
        // int.Parse throws on non-numeric text, which stops the method before it saves or loads.
        userData.data.stage = int.Parse(StageInput.text);
        userData.data.scene = int.Parse(sceneInput.text);
        UserData.Save();
        SceneManager.LoadScene("Main");
    }

	public void SetVibration() {
        userData.data.enableVibrate = ! userData.data.enableVibrate;
        UserData.Save();
    }

	public void Vibrate(){
		Main.instance.Vibrate ();

	}

	public void CompleteAll() {
		for(int i = 0; i < userData.data.stageComp.Length; ++i) {
            userData.data.stageComp [i] = 1;
		}

		// The outer loop uses stageComp.Length, so sceneComp needs at least that many rows.
		for(int i = 0; i < userData.data.stageComp.Length; ++i) {
			for(int j = 0; j < userData.data.sceneComp[i].Length; ++j) {
				userData.data.sceneComp [i] [j] = 1;
			}
		}

	}

	public void TapjoyMovieShow()
	{
		TapjoyIntegration.showContent_video ();
	}

	public void TapjoyMovieLoad()
	{
		TapjoyIntegration.LoadContent_video ();
	}

	public void ShowCurrentVideoAds()
	{
		AdsController.instance.ShowVideoAds ();
	}

	public void LoadVideoAds()
	{
		AdsController.instance.LoadNewVideoKind ();
	}

	// Update is called once per frame
	void Update () {
		fps++;

		lastCheck += Time.deltaTime;
		if ( lastCheck >= 1.0f )
		{
			// Subtracting 1.0 keeps the leftover fraction, so the one-second windows stay aligned
			// when a frame overshoots.
			lastCheck -= 1.0f;
			lastFps = fps;
			fps = 0;

			// The first finished second seeds sum, avg, max and min; later seconds add to sum.
			if ( checksec > 0 )
			{
				sum += lastFps;
				checksec ++;
				// Example: 30, 28 and 32 fps give sum 90 and checksec 3, so avg is 30.
				avg = Mathf.RoundToInt( ( ( float )sum ) / checksec );

				max = Mathf.Max ( lastFps , max );
				min = Mathf.Min ( lastFps , min );
				// checksec reaches 61 in the 61st second, and the sum of those seconds is then
				// stored once; after that score is no longer 0 and stays fixed.
				if ( checksec > 60 && score == 0 )
				{
					score = sum;
				}
			}
			else
			{
				checksec++;
				sum = lastFps;
				avg = lastFps ;
				max = lastFps;
				min = lastFps;
			}
		}

        // Mirrors the saved tutorial progress into a public field every frame.
        tutoProgress = userData.data.tutoProgress;

    }
	
	void OnGUI(){
		
		// Font size is 2% of the screen height rounded up: a height of 1920 gives 38.4, which
		// becomes 39.
		GUI.skin.label.fontSize = Mathf.CeilToInt(Screen.height * 0.02f);
		GUI.skin.button.fontSize = Mathf.CeilToInt(Screen.height * 0.02f);
		
		// ラベルの設定
		GUILayout.BeginArea(new Rect(0,0,Screen.width,40));
		
		GUI.color = new Color(0,0,1);
        GUILayout.Label("FPS: " + lastFps + ", Avg: " + avg );
		
		GUILayout.EndArea();


	}

}
