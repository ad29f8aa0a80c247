/*
 * Captures the screen to screenshot.png and opens a share view. SSStart does nothing while a
 * capture is running; otherwise it deletes the old file. WaitForHide waits 0.3s, requests the
 * capture and waits 0.2s. StartSSView then polls for the file every 0.1s for up to about 2s,
 * clears Capturing, adds ShareScreen under Main.instance.uiroot, passes scrMode and calls Setup.
 * OnClickTest only deletes the file and clears the flag one frame later.
 */
using UnityEngine;
using System.Collections;

public class Screenshot : MonoBehaviour {

	public static Screenshot instance;
	public int scrMode;
	public string shareText;
	public bool afterReviewDialog;
	private bool Capturing;
	public GameObject MenuWinObj;


	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClickTest(){
		if (Capturing) {
			return;
		}
		Capturing = true;
		// Deleting first lets the poll detect the new file instead of a stale one.
		if (System.IO.File.Exists (Application.persistentDataPath + "/screenshot.png")) {
			System.IO.File.Delete (Application.persistentDataPath + "/screenshot.png");
		}
		StartCoroutine (WaitForHideTest ());

	}

	IEnumerator WaitForHideTest(){
		yield return null;
		Capturing = false;
	}

	public void SSStart (bool paramAfterReviewDialog = false) {
		// Stored even when the call is then ignored because a capture is in progress.
		afterReviewDialog = paramAfterReviewDialog;
		if (Capturing) {
			return;
		}
		Capturing = true;
		if (System.IO.File.Exists (Application.persistentDataPath + "/screenshot.png")) {
			System.IO.File.Delete (Application.persistentDataPath + "/screenshot.png");
		}
        StartCoroutine (WaitForHide ());
    }

	IEnumerator WaitForHide () {
		yield return new WaitForSeconds (0.3f); 
		 // 撮影前には余裕を
		Application.CaptureScreenshot ("screenshot.png");

		// 撮影後には、時間を掛けて撮影した画像を保存
		yield return new WaitForSeconds (0.1f); 
		yield return new WaitForSeconds (0.1f); 
		StartCoroutine (StartSSView ());

	}

	IEnumerator StartSSView () {
		yield return 0;
		float wait = 2.0f;
		yield return new WaitForSeconds (0.1f); 
		// On mobile platforms CaptureScreenshot with a bare file name writes into
		// persistentDataPath, the folder this loop checks.
		while (! System.IO.File.Exists (Application.persistentDataPath + "/screenshot.png")) {
			wait -= 0.1f;
			yield return new WaitForSeconds (0.1f); 
			// wait starts at 2.0 and drops 0.1 per poll, so the loop gives up after about 20 polls
			// and the share screen opens even without the file.
			if (wait <= 0) {
				break;
			}
		}
		// Cleared before the view opens, so a new capture can start.
		Capturing = false;
		
		 // SSを確認する用のオブジェクトを有効化
		GameObject ssViewObj = Instantiate<GameObject> ( Resources.Load<GameObject> ( "ShareScreen" ) );
		ssViewObj.transform.SetParent (Main.instance.uiroot, false);


		ShareScreen ssView = ssViewObj.GetComponent<ShareScreen> ();
		ssView.scrMode = scrMode;
		ssView.Setup ();
       
	}
}
