/*
 * Plays keyframe sequences on a UI object. Position, rotation and scale each step through their
 * own array with iTween, and each tween's oncomplete calls the next step. The sprite sequence
 * moves on through a coroutine that waits spriteWait seconds for each frame. AnimeStart resets
 * every index and splits totalTime across each array, and the four chains then run side by side on
 * their own.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class BasicAnimeZenroTro : MonoBehaviour {

	private float movingTime;
	private float rotatingTime;
	private float scalingTime;

	private Image mainImage;
	
	public Vector3[ ] positionArray;
	public Vector3[ ] rotationArray;
	public Vector3[ ] scaleArray;
	
	public Sprite[ ] spriteArray;
	public float[] spriteWait;
	
	public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;
	public float totalTime = 1.0f;
	
	public bool startScaleZero = false;
	
	private int positionArrayNo;
	private int rotationArrayNo;
	private int scaleArrayNo;
	private int spriteArrayNo;
	
	public bool spriteLoop ;
	public bool autoStart;

	void Start () 
	{
       

        if ( gameObject.GetComponent<UnityEngine.UI.Image> ( ) )
        {
            mainImage = gameObject.GetComponent<UnityEngine.UI.Image>();
        }
		
        if ( autoStart == true ) 
        {
            AnimeStart ( );
        }

    }
		
	public void AnimeStart ( )
	{
		positionArrayNo = 0;
		rotationArrayNo = 0;
		scaleArrayNo = 0;
        spriteArrayNo = 0;
		
		// Each chain's steps share totalTime equally: with totalTime 1.0 and 4 positions, each
		// move takes 0.25s. An empty array gives an infinite float time, but no tween starts for
		// it.
		movingTime        = totalTime / positionArray.Length;
		rotatingTime      = totalTime / rotationArray.Length;
		scalingTime       = totalTime / scaleArray.Length;
		
		nextAnimeMove ( );
		nextAnimeRotate ( );
		nextAnimeScale  ( );
		nextAnimeChangeSprite ( );
	}
	
	private void nextAnimeMove ( )
	{
        // The chain stops once the index reaches the array length; movement, rotation and scale do
        // not loop.
        if ( positionArrayNo < positionArray.Length ) 
        {
            AnimationMove ( positionArray[ positionArrayNo ] );
            positionArrayNo++;
        }
	}
	
	private void AnimationMove ( Vector3 pos )
	{
		// Only movement passes islocal, so positions are read as local coordinates.
		iTween.MoveTo( gameObject, iTween.Hash( "position", pos, 
			                                    "time", movingTime,
			                                    "easeType", easeType,
			                                    "oncomplete", "nextAnimeMove",
			                                    "oncompletetarget", gameObject,
                                                "islocal", true) );
	}


	private void nextAnimeRotate ( )
	{
		if ( rotationArrayNo < rotationArray.Length ) {
			AnimationRotate ( rotationArray[ rotationArrayNo ] );
			rotationArrayNo ++;
		}
	}
	
	private void AnimationRotate ( Vector3 rtt  )
	{
		iTween.RotateTo ( gameObject, iTween.Hash( "rotation", rtt, 
			                                       "time", rotatingTime,
			                                       "easeType", easeType ,
			                                       "oncomplete", "nextAnimeRotate",
			                                       "oncompletetarget", gameObject) );
	}



	
	private void nextAnimeScale ( )
	{
        // Snaps the scale to zero on the first call only and then clears the flag, so the first
        // scale tween grows from nothing; a later AnimeStart does not snap again.
        if ( startScaleZero == true ) 
        {
            this.gameObject.transform.localScale = new Vector3 (0.0f , 0.0f , 0.0f);
            startScaleZero = false;
        }

		if ( scaleArrayNo < scaleArray.Length )
        {
			AnimationScale ( scaleArray[ scaleArrayNo ] );
			scaleArrayNo ++;
		}
	}
	
	private void AnimationScale ( Vector3 scl )
	{
        iTween.ScaleTo( gameObject, iTween.Hash( "scale", scl, 
			                                         "time", scalingTime,
			                                         "easeType", easeType,
			                                         "oncomplete", "nextAnimeScale",
			                                         "oncompletetarget", gameObject) );
	}
	

	private void nextAnimeChangeSprite ( )
	{
		if ( spriteArrayNo < spriteArray.Length )
		{
            // spriteWait is indexed alongside spriteArray, so it needs at least as many entries.
            StartCoroutine ( AnimationChangeSprite ( spriteArray[ spriteArrayNo ] , spriteWait[ spriteArrayNo ] ) );
			spriteArrayNo ++;
		}
		else
		{
			// With spriteLoop the cycle restarts at index 0 and repeats without end; without it
			// the last sprite stays.
			if ( spriteLoop ) 
			{
				spriteArrayNo = 0;
                StartCoroutine ( AnimationChangeSprite ( spriteArray[ spriteArrayNo ] , spriteWait[ spriteArrayNo ]  ) );
				spriteArrayNo ++;
			}
		}
	}
	
	private IEnumerator AnimationChangeSprite ( Sprite spr , float wait )
	{
        // Relies on the Image found in Start.
        mainImage.sprite = spr;

		// Each sprite stays on screen for its wait before the next one is chosen.
		yield return new WaitForSeconds ( wait );
		nextAnimeChangeSprite ( );
	}


	void Update () {
		
	}
}
