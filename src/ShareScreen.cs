/*
 * Setup loads screenshot.png from the persistent data path, sizes a texture from it and shows the
 * whole texture, centre-pivoted, as the Image's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

// 共有する前にスクリーンショットを見せる画面
[RequireComponent (typeof (Image))]
public class ShareScreen : MonoBehaviour {

	public int scrMode;

	public void Setup () {
		Texture2D texture = new Texture2D (1, 1);
		texture.LoadImage (System.IO.File.ReadAllBytes (Application.persistentDataPath + "/screenshot.png"));
		GetComponent<Image> ().sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	}
}
