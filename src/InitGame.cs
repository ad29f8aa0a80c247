/*
 * Boot screen. Start caps the frame rate, leaves fullscreen and runs initGame. That coroutine
 * starts the five master-data loads, yields each frame until every Masters is non-null, then loads
 * and saves user data and enables a flashing start button. A tap plays a sound, hides the button,
 * fades frontFade to opaque over 2s and then adds StartMenuScreen under uiroot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class InitGame : MonoBehaviour {

	private UserData userData;

	public GameObject splashImage;		// スプラッシュ画像
	public Button startButton;			// 初期化完了時に表示されるスタートボタン参照
	public Text startButtonText;		// 点滅型テキスト用
	public Transform uiroot;
	public GameObject frontFade;
	private Coroutine flashing;

	void Awake ( )
	{
		DontDestroyOnLoad ( splashImage );		// 初期化オブジェクト自体を破棄しない参照
		// Keeps taps out until InitEnd enables the button.
		startButton.enabled = false;			// スタートボタンは初期化完了まで無効
	}

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 20;

		Screen.fullScreen = false;
		StartCoroutine ( initGame () );
	}

	IEnumerator initGame ( ) {
		startButtonText.text = "Now Loading...";
		
		// ロードするJSONファイルを決める
		StageData.LoadMasters ( );
		TextManageData.LoadMasters();
		TextData.LoadMasters();
		EventTextData.LoadMasters();
        StoryScriptData.LoadMasters ();
		
		// すべてのマスターデータがロードされるまで、待つ（ロードが終わってるなら即抜け）
		while ( ! ( StageData.Masters != null && TextManageData.Masters != null && TextData.Masters != null && EventTextData.Masters != null && StoryScriptData.Masters != null ) ) {
			
			yield return null;
		}
		
		// UserDataの初期化
		InitUserData ( );
		yield return null;
	}

	// UserDataを格納したファイルをロード
	private void InitUserData ( ) {
		// メンバ変数の初期化
		userData = UserData.instance;
        try
        {
            UserData.Load();
            // Loaded data whose userDataReseted is false is reset.
            if(userData.data.userDataReseted == false)
            {
                UserData.ResetData();
            }

        }
        catch(System.Exception)
        {
            // Any exception while loading or resetting shows a closable dialog about broken save
            // data and then resets; the dialog's result is ignored.
            DialogManager.Instance.SetLabel("", "", "とじる");
            DialogManager.Instance.ShowSubmitDialog("「いつ死にますか」のセーブデータが破損しています。" ,
                delegate(bool result) { }
           );
            UserData.ResetData();
        }
        
		// Saves on both the normal and the exception path.
		UserData.Save();
		InitEnd ( );
	}


	
	// 初期化終了時に呼ばれるメソッド＝＞スタートボタンを使用可能にする
	void InitEnd ( ) {
		startButtonText.text = "点击开始";
		startButton.enabled = true;
		// The handle is kept so a tap can stop this exact coroutine; the button is enabled only
		// here, after the handle is assigned.
		flashing = StartCoroutine (Flashing ());
		Debug.Log (this.name + "：初期化完了！！");
	}

	IEnumerator Flashing ( ) {
		while (true) {
			// Toggles the text every 0.5s, which makes a one-second blink cycle.
			yield return new WaitForSeconds (0.5f);
			startButtonText.enabled = !(startButtonText.enabled);
		}
	}

	// スタートボタンをタッチした時のイベント
	public void OnClicKStartButton ( ) {
		SEManager.Play ("se_shock");
		StopCoroutine (flashing);
		startButton.gameObject.SetActive (false);
		StartCoroutine ( OnClickStartButtonCoroutine ( ) );
	}
	IEnumerator OnClickStartButtonCoroutine () {
		FadeUIImage fadeOut = frontFade.GetComponent<FadeUIImage>();
		fadeOut.from = 0.0f;
		fadeOut.to = 1.0f;
		fadeOut.tweenDuration = 2.0f;
		fadeOut.Fade ();
		// The wait matches the 2.0s fade, so the menu appears once the screen is fully covered.
		yield return new WaitForSeconds (2.0f);
		GameObject mainScrObj = Instantiate<GameObject> ( Resources.Load<GameObject> ( "StartMenuScreen" ) );
		mainScrObj.transform.SetParent (uiroot, false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
