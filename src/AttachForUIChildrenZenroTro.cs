/*
 * iTween reaches OnAlphaUpdated and AnimeEnd by name, so renaming either stops the fade or the
 * cleanup; each update looks up the Graphic again and changes only its alpha.
 */
using UnityEngine;
using UnityEngine.UI;

// ImageかTextのアルファをフェードさせ、終わったら自分を外す
public class AttachForUIChildrenZenroTro : MonoBehaviour {

	public void AnimeStart ( float from , float to , float time )
	{
		iTween.ValueTo ( gameObject , iTween.Hash ( "from" , from , "to" , to , "time" , time ,
			"onupdate" , "OnAlphaUpdated" , "oncomplete" , "AnimeEnd" ) );
	}

	private void OnAlphaUpdated ( float a )
	{
		Graphic graphic = GetComponent<Graphic> ( );
		graphic.color = new Color ( graphic.color.r , graphic.color.g , graphic.color.b , a );
	}

	private void AnimeEnd ( )
	{
		Destroy ( this );
	}
}
