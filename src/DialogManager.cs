/*
 * Builds a confirmation dialog as a child of a manager that is created on first access and kept
 * across scene loads. SetLabel must run before ShowSubmitDialog, which reads the third label for
 * its button; OnSubmitButton destroys the dialog and then passes true to the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

// 確認ダイアログ。初めて使う時に作られる
public class DialogManager : MonoBehaviour {

	private static DialogManager instance;
	private string[] labels;
	private GameObject dialog;
	private Action<bool> callback;

	public static DialogManager Instance {
		get {
			// The bool test also catches a destroyed manager, which is then rebuilt.
			if (!instance) {
				GameObject obj = new GameObject ("DialogManager");
				DontDestroyOnLoad (obj);
				instance = obj.AddComponent<DialogManager> ();
			}
			return instance;
		}
	}

	public void SetLabel (string yes, string no, string submit) {
		labels = new string[]{yes, no, submit};
	}

	// メッセージとボタン一つのダイアログ
	public void ShowSubmitDialog (string message, Action<bool> callback) {
		this.callback = callback;
		dialog = new GameObject ("SubmitDialog");
		dialog.transform.SetParent (transform, false);
		CreateText ("Message", message);
		CreateText ("SubmitButton", labels [2]).AddComponent<Button> ();
	}

	GameObject CreateText (string name, string text) {
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (dialog.transform, false);
		obj.AddComponent<Text> ().text = text;
		return obj;
	}

	public void OnSubmitButton () {
		Destroy (dialog);
		callback (true);
	}
}
