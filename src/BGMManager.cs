/*
 * Persistent music player. Awake stores a static instance and the AudioSource. Mute sets the
 * volume to 0 or 1, and playBGM swaps in a clip loaded from Resources by name. Fade tweens the
 * volume from `from` to `to` over tweenDuration through iTween's onupdate callback.
 */
using UnityEngine;
using System.Collections;

public class BGMManager : MonoBehaviour {

	public AudioSource audioSource;
	public static BGMManager instance;

	// Flesh用
	public float from;
	public float to;

	// アクティブなaudioClip名
	private string activeClipName = string.Empty;
	public float tweenDuration = 1.0f;  // フェード処理にかける時間
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
		audioSource = GetComponent<AudioSource>();
	}
	
	public void Mute(bool flg)
	{
		if (flg) {
			audioSource.volume = 0.0f;
		} else {
			audioSource.volume = 1.0f;
		}
	}

	public void playBGM(string clipName){
		// Asking for the clip that is already playing returns early, so it does not restart; an
		// empty name stops playback and clears the name.
		if(activeClipName == clipName){
			return;
		}
		if (clipName != string.Empty) {
			audioSource.Stop ();
			audioSource.clip = Resources.Load<AudioClip> (clipName);
			audioSource.Play ();
			activeClipName = clipName;
		} else {
			audioSource.Stop();
			activeClipName = string.Empty;
		}
	}

	public void Fade(){
		Hashtable hashtable = new Hashtable();
		hashtable.Add ("from", from);
		hashtable.Add ("to", to);
		hashtable.Add ("time", tweenDuration);
		hashtable.Add ("onupdate", "OnVolumeUpdated");
		iTween.ValueTo(gameObject, hashtable);
	}
	
	public void Fade(float paramFrom, float paramTo, float paramDuration)
	{
		// Stores the values in the fields, so a later parameterless Fade reuses them.
		from = paramFrom;
		to = paramTo;
		tweenDuration = paramDuration;
		Fade();
	}
	
	// iTween.ValueTo用のコールバック
	private void OnVolumeUpdated(float a)
	{
		// iTween calls this by name on every tween step, passing the interpolated volume.
		GetComponent<AudioSource>().volume = a;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
