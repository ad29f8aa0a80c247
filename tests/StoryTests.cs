/*
 * Tests for booting and the story flow. They build the first scene with FirstScene.Build and
 * advance it with Player.Frame and Player.Run. They then check the UI state, the save JSON read
 * back by SavedData, and which scene SceneManager reports as loaded. Tests that need state from an
 * earlier step call Player.Clear to rebuild the scene within one test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoryTests : SceneTest {

	[Fact]
	public void BootWritesAFreshSaveAndEnablesTheBlinkingStartButton () {
		InitGame init = FirstScene.Build ();
		Player.Frame ();
		Assert.True (init.startButton.enabled);
		Assert.Equal ("点击开始", init.startButtonText.text);
		UserData.Data data = SavedData ();
		Assert.True (data.userDataReseted);
		// A fresh save has two scene-completion arrays, with 5 and 2 entries.
		Assert.Equal (new[] { 5, 2 }, data.sceneComp.Select (s => s.Length));
		// Half a second later the start text has blinked off.
		Player.Run (0.5f);
		Assert.False (init.startButtonText.enabled);
	}

	[Fact]
	public void BootKeepsAResetSaveAndResetsOneWithoutTheFlag () {
		// A save that has the reset flag is kept as it is, so stage 2 is loaded.
		File.WriteAllText (SavePath, "{\"stage\":2,\"userDataReseted\":true}");
		FirstScene.Build ();
		Player.Frame ();
		Assert.Equal (2, UserData.instance.data.stage);

		Player.Clear ();
		// The same save without the flag is reset and rewritten with stage 1.
		File.WriteAllText (SavePath, "{\"stage\":2}");
		FirstScene.Build ();
		Player.Frame ();
		Assert.Equal (1, SavedData ().stage);
	}

	[Fact]
	public void CorruptedSaveShowsTheDialogAndIsReset () {
		// Text that is not valid JSON makes loading fail, which triggers the dialog and a reset
		// save.
		File.WriteAllText (SavePath, "{broken");
		FirstScene.Build ();
		Player.Frame ();
		Text[] texts = DialogManager.Instance.GetComponentsInChildren<Text> ();
		Assert.Contains ("セーブデータが破損しています", texts [0].text);
		Assert.Equal ("とじる", texts [1].text);
		Assert.True (SavedData ().userDataReseted);
		DialogManager.Instance.OnSubmitButton ();
		Assert.Empty (DialogManager.Instance.GetComponentsInChildren<Text> ());
	}

	[Fact]
	public void StartTapFadesToBlackThenPlacesTheStartMenu () {
		InitGame init = FirstScene.Build ();
		Player.Frame ();
		init.OnClicKStartButton ();
		Assert.Contains ("se_shock", log.ToString ());
		Assert.False (init.startButton.gameObject.activeSelf);
		// The text may be in either blink phase at the tap. After the tap it must stay in that
		// phase.
		bool shown = init.startButtonText.enabled;
		Player.Run (1.9f);
		Assert.Equal (shown, init.startButtonText.enabled);
		// The menu is placed between 1.9 s and 2.1 s after the tap, once the front fade is fully
		// opaque.
		Assert.DoesNotContain (init.uiroot.Cast<Transform> (), t => t.name == "StartMenuScreen(Clone)");
		Player.Run (0.2f);
		Assert.Equal (1.0f, init.frontFade.GetComponent<Image> ().color.a);
		Assert.Contains (init.uiroot.Cast<Transform> (), t => t.name == "StartMenuScreen(Clone)");
	}

	[Fact]
	public void BranchWithOnlyTo1AdvancesAtOnce () {
		// With the default scene the branch has one choice. Within a frame it marks the first
		// entry complete, records branch stage 1 and scene 1, moves to scene 2 and loads Main.
		BranchScreen ();
		Player.Frame ();
		UserData.Data data = SavedData ();
		Assert.Equal (2, data.scene);
		Assert.Equal (1, data.sceneComp [0] [0]);
		Assert.Equal (1, data.lastBranchStage);
		Assert.Equal (1, data.lastBranchScene);
		Assert.Equal ("Main", SceneManager.loadedScene);
	}

	[Fact]
	public void BranchShowsItsChoicesAndTheTappedOneBlinksBeforeMain () {
		UserData.instance.data.scene = 2;
		BranchScreen branch = BranchScreen ();
		Player.Frame ();
		// In scene 2 the third button is shown. The buttons only become tappable after 0.35 s.
		Assert.True (branch.selectButton3.activeSelf);
		Assert.False (branch.selectButton2.GetComponent<Button> ().interactable);
		Player.Run (0.35f);
		Assert.True (branch.selectButton2.GetComponent<Button> ().interactable);

		branch.OnTapSelectButton2 ();
		// The chosen button blinks for a while: at 0.5 s the others are hidden and nothing is
		// loaded yet. Main loads by 0.75 s, with the scene saved as 4.
		Player.Run (0.5f);
		Assert.False (branch.selectButton1.activeSelf);
		Assert.Null (SceneManager.loadedScene);
		Player.Run (0.25f);
		Assert.Equal ("Main", SceneManager.loadedScene);
		Assert.Equal (4, SavedData ().scene);
	}

	[Fact]
	public void DebugMenuMeasuresFpsAndEditsTheData () {
		GameObject menu = new GameObject ("Menu");
		menu.SetActive (false);
		new GameObject ("SplashCanvas");
		DebugWindow debug = Make<DebugWindow> ();
		debug.menuObj = menu;
		debug.StageLabel = Make<Text> ();
		debug.sceneLabel = Make<Text> ();
		debug.StageInput = Make<Text> ();
		debug.sceneInput = Make<Text> ();
		// At a target of 20 fps, three seconds of frames give both a current and an average
		// reading of 20.
		Application.targetFrameRate = 20;
		Player.Run (3.0f);
		Assert.Equal ("FPS: 20, Avg: 20", GUILayout.labels.Single ());
		Assert.Equal (39, GUI.skin.label.fontSize);

		debug.MenuOnClick ();
		Assert.True (menu.activeSelf);
		// Opening the menu removes the object named SplashCanvas.
		Assert.Null (GameObject.Find ("SplashCanvas"));
		debug.SetVibration ();
		Assert.False (SavedData ().enableVibrate);
		debug.CompleteAll ();
		Assert.All (UserData.instance.data.sceneComp, s => Assert.All (s, c => Assert.Equal (1, c)));
		debug.ResetButtonOnClick ();
		Assert.Equal (0, UserData.instance.data.sceneComp [0] [0]);

		// The inputs still hold empty text, so parsing throws FormatException and no scene loads.
		Assert.Throws<FormatException> (debug.JumpStateForInput);
		Assert.Null (SceneManager.loadedScene);
		debug.StageInput.text = "2";
		debug.sceneInput.text = "1";
		debug.JumpStateForInput ();
		Assert.Equal (2, SavedData ().stage);

		// After these changes the stage label shows 3, and JumpStage saves stage 3 and scene 2
		// before loading Main.
		debug.StageChange (0);
		debug.StageChange (0);
		debug.SceneChange (0);
		debug.SceneChange (1);
		debug.SceneChange (0);
		Assert.Equal ("3", debug.StageLabel.text);
		debug.JumpStage ();
		UserData.Data data = SavedData ();
		Assert.Equal (new[] { 3, 2 }, new[] { data.stage, data.scene });
		Assert.Equal ("Main", SceneManager.loadedScene);
	}

	/// <summary>
	/// Builds the screen inactive and sets its buttons and image first, so they are in place before
	/// the component's Awake and OnEnable run on activation.
	/// </summary>
	static BranchScreen BranchScreen () {
		GameObject obj = new GameObject ("BranchScreen");
		obj.SetActive (false);
		BranchScreen branch = obj.AddComponent<BranchScreen> ();
		branch.selectButton1 = Make<Button> ().gameObject;
		branch.selectButton2 = Make<Button> ().gameObject;
		branch.selectButton3 = Make<Button> ().gameObject;
		branch.bgImage = obj.AddComponent<Image> ();
		obj.SetActive (true);
		return branch;
	}
}
