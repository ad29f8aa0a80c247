/*
 * Fades the alpha of this object's Image from `from` to `to` over tweenDuration. iTween.ValueTo's
 * onupdate callback writes each interpolated value into the color and keeps its RGB. Start runs
 * the fade when autoStart is set, and the overload stores its parameters before reusing the
 * parameterless Fade.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class FadeUIImage : MonoBehaviour {

	public float from;
	public float to;

    public bool autoStart;

	public float tweenDuration = 1.0f;  // フェード処理にかける時間

	void Start () 
	{
        if ( autoStart == true ) 
        {
            Fade ( );
        }
    }
		

	public void Fade(){
		Hashtable hashtable = new Hashtable();
		hashtable.Add ("from", from);
		hashtable.Add ("to", to);
		hashtable.Add ("time", tweenDuration);
		hashtable.Add ("onupdate", "OnColorUpdated");
		iTween.ValueTo(gameObject, hashtable);
	}

	public void Fade(float paramFrom, float paramTo, float paramDuration)
	{
		from = paramFrom;
		to = paramTo;
		tweenDuration = paramDuration;
		Fade();
	}
	
    // iTween.ValueTo用のコールバック
    private void OnColorUpdated(float a)
    {
        // The color is read again on every update, so RGB changes made elsewhere during a fade are
        // kept.
        Color colorOriginal = GetComponent<Image>().color;
        GetComponent<Image>().color = new Color(colorOriginal.r, colorOriginal.g, colorOriginal.b, a);
    }
}
