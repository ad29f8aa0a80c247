/*
 * All clips share one AudioSource kept across scene loads; a destroyed one is rebuilt on the next
 * Play.
 */
using UnityEngine;

// 効果音。AudioSourceは初めて鳴らす時に作られる
public static class SEManager {

	private static AudioSource audioSource;

	public static void Play (string clipName) {
		if (!audioSource) {
			GameObject obj = new GameObject ("SEManager");
			Object.DontDestroyOnLoad (obj);
			audioSource = obj.AddComponent<AudioSource> ();
		}
		audioSource.PlayOneShot (Resources.Load<AudioClip> (clipName));
	}
}
