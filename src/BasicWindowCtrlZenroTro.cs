/*
 * Animates a window opening and closing. StartingAnime saves the current scale, collapses the
 * window to zero and makes every child Image and Text transparent. It then tweens the scale back
 * while an AttachForUIChildrenZenroTro added to each child fades it from alphaFade to
 * alphaOriginal. OnCloseButton runs the reverse and destroys the object when the scale tween
 * completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasicWindowCtrlZenroTro : MonoBehaviour 
{
	public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;
	public bool autoStartAnime = true;
    public float alphaOriginal = 1.0f;
	public float alphaFade;

	public float animeTime = 0.7f;

	private Vector3 localScale;



	void Start () 
	{
		if ( autoStartAnime )
        {
			StartingAnime ();
		}
	}

	public void StartingAnime ()
    {
		// The saved scale is the target of the opening tween, so it must be read before the scale
		// is zeroed.
		localScale = this.gameObject.transform.localScale;
		this.gameObject.transform.localScale = new Vector3 (0.0f , 0.0f ,0.0f) ;
		
		// GetComponentsInChildren also returns components on this object itself, and by default
		// only active ones.
		Image[] images = this.gameObject.transform.GetComponentsInChildren<Image>();

        foreach ( Image i in images)
		{
			// Alpha is zeroed at once; the added fade components then start from alphaFade.
			i.color = new Color ( i.color.r , i.color.g , i.color.b , 0.0f );
		}

		Text[] texts = this.gameObject.transform.GetComponentsInChildren<Text>();

        foreach ( Text t in texts)
		{
			t.color = new Color ( t.color.r , t.color.g , t.color.b , 0.0f );
		}

		iTween.ScaleTo ( this.gameObject , iTween.Hash ( "scale" , localScale , "time" , animeTime , "easetype" , easeType  ) );

		foreach ( Image i in images)
		{
			i.transform.gameObject.AddComponent <AttachForUIChildrenZenroTro > ( ).AnimeStart ( alphaFade , alphaOriginal , animeTime );
		}

		foreach ( Text t in texts)
		{
			t.transform.gameObject.AddComponent <AttachForUIChildrenZenroTro > ( ).AnimeStart ( alphaFade , alphaOriginal , animeTime );
		}

	}

	public void OnCloseButton ( )
	{
		// After animeTime, iTween calls DestroyButton by name on this object.
		iTween.ScaleTo ( this.gameObject , iTween.Hash ( "scale" , new Vector3( 0.0f , 0.0f , 0.0f) , "time" , animeTime ,
			"oncomplete"  , "DestroyButton" , "oncompletetarget" , this.gameObject
			) );

		Image[] images = this.gameObject.transform.GetComponentsInChildren<Image>();
		
		foreach ( Image i in images)
		{
			i.transform.gameObject.AddComponent <AttachForUIChildrenZenroTro > ( ).AnimeStart ( alphaOriginal , alphaFade  , animeTime );
		}
		
		Text[] texts = this.gameObject.transform.GetComponentsInChildren<Text>();
		
		foreach ( Text t in texts)
		{
			t.transform.gameObject.AddComponent <AttachForUIChildrenZenroTro > ( ).AnimeStart ( alphaOriginal , alphaFade , animeTime );
		}
	}

	void DestroyButton ( )
	{
		Destroy ( gameObject );
	}




	void Update () 
	{

	}
}
