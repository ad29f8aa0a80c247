/*
 * Branch choice screen. Start marks the current scene complete, looks up the TextManageData for
 * the stage and scene, records them as the last branch and saves. If to2 and to3 are both 0 it
 * goes straight to to1; otherwise it dims the background, hides buttons whose target is 0 and
 * enables the rest after 0.35s. A tap sets the next scene, blinks the chosen button, then saves
 * and loads Main.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class BranchScreen : MonoBehaviour {

	public GameObject selectButton1;
	public GameObject selectButton2;
	public GameObject selectButton3;
	private GameObject[] buttons;
	public Image bgImage;

	private TextManageData textManageData;

	void Awake(){
		// Built in Awake so later code can index it; the order matches the 1–3 numbers passed to
		// PushedButtonAnime.
		buttons = new GameObject[]{selectButton1,selectButton2,selectButton3};
		foreach (GameObject button in buttons) {
			// Buttons start disabled so no tap lands before activateButtons runs.
			button.GetComponent<Button> ().interactable = false;
		}
	}

	// Use this for initialization
	void Start () {
		// Stage and scene are 1-based, hence the -1 on both indexes.
		UserData.instance.data.sceneComp [UserData.instance.data.stage - 1] [UserData.instance.data.scene - 1] = 1;
		textManageData = TextManageData.GetByStageAndScene (UserData.instance.data.stage, UserData.instance.data.scene);
		UserData.instance.data.lastBranchStage = UserData.instance.data.stage;
		UserData.instance.data.lastBranchScene = UserData.instance.data.scene;
		UserData.Save ();
		// A target of 0 means no branch there. A non-additive LoadScene finishes in a later frame,
		// so the lines after ChangeScene still run.
		if (textManageData.to2 == 0 && textManageData.to3 == 0) {
			selectButton1.SetActive (false);
			UserData.instance.data.scene = textManageData.to1;
			ChangeScene ();
		} else {
			Color color = bgImage.color;
			bgImage.color = new Color (color.r, color.g, color.b, 0.39f);
		}
        if (textManageData.to1 == 0)
        {
            selectButton1.SetActive(false);
        }
        if (textManageData.to2 == 0)
        {
            selectButton2.SetActive(false);
        }
        if (textManageData.to3 == 0)
        {
            selectButton3.SetActive(false);
        }

        Invoke ("activateButtons",0.35f);
	}

	void activateButtons(){
		foreach (GameObject button in buttons) {
			button.GetComponent<Button> ().interactable = true;
		}
	}

	public void OnTapSelectButton1(){
		UserData.instance.data.scene = textManageData.to1;
		StartCoroutine (PushedButtonAnime (1));
	}

	public void OnTapSelectButton2(){
		UserData.instance.data.scene = textManageData.to2;
		StartCoroutine (PushedButtonAnime (2));
	}

	public void OnTapSelectButton3(){
		UserData.instance.data.scene = textManageData.to3;
		StartCoroutine (PushedButtonAnime (3));
	}

	IEnumerator PushedButtonAnime(int selected){
		// Turns the 1-based choice into an array index.
		selected--;
		float count = 0;
		foreach (GameObject button in buttons) {
			// The chosen button is locked and the others are hidden.
			if(count == selected){
				button.GetComponent<Button> ().interactable = false;
			}else{
				button.SetActive(false);
			}
			count++;
		}
		bool visible = false;
		count = 0;
		float interval = 0.1f;
		// Toggles visibility every 0.1s until about 0.7s has built up, which gives about seven
		// toggles.
		while (count < 0.7f) {
			visible = !visible;
			buttons[selected].SetActive(visible);
			yield return new WaitForSeconds(interval);
			count+=interval;
        }
        ChangeScene ();
    }

    void ChangeScene()
    {
        UserData.Save();
        SceneManager.LoadScene("Main");
    }

	// Update is called once per frame
	void Update () {
	
	}
}
