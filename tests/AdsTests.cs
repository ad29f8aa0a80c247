/*
 * Checks the video ad flow on objects made with Make, with the AdStir SDK answering on later
 * frames. A watched video mutes the music while it plays, gives the reward once and loads the
 * next. A failed AdStir load turns both load and show over to Tapjoy, and a cancel restores the
 * volume and gives nothing. The constructor's two frames finish the first load.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest {

	private AdStirIntegration adStir;
	private AudioSource music;

	public AdsTests () {
		music = Make<AudioSource> ();
		music.gameObject.AddComponent<BGMManager> ();
		Make<AdsController> ();
		adStir = Make<AdStirIntegration> ();
		Player.Frame ();
		Assert.False (adStir.gameObject.activeSelf);
		Player.Frame ();
	}

	[Fact]
	public void WatchedVideoGivesTheRewardOnceAndLoadsTheNext () {
		Assert.True (adStir.loaded && adStir.gameObject.activeSelf);
		Make<DebugWindow> ().ShowCurrentVideoAds ();
		// The mute comes between 0.9 and 1.05 s after the request.
		Player.Run (0.9f);
		Assert.Equal (1.0f, music.volume);
		Player.Run (0.15f);
		Assert.Equal (0.0f, music.volume);
		Assert.False (AdsController.instance.checkShowAuthenticity);
		Assert.True (AdsController.instance.ShowVideoFlg);

		// Long enough for the 5 s video to end and its completion to arrive.
		Player.Run (5.0f);
		Assert.Single (Regex.Matches (log.ToString (), "Video reward given"));
		Assert.Equal (1.0f, music.volume);
		Assert.False (AdsController.instance.ShowVideoFlg);
		Assert.True (adStir.loaded && adStir.gameObject.activeSelf);
		Assert.Equal (2, Regex.Matches (log.ToString (), "AdStir Loaded").Count);
	}

	[Fact]
	public void FailedLoadTurnsToTheReserve () {
		AdstirVideoReward.OnFailToLoad (1);
		Assert.True (adStir.loadError);
		Assert.Contains ("Tapjoy: loads a video", log.ToString ());
		AdsController.instance.ShowVideoAds ();
		Assert.Contains ("Tapjoy: shows the video", log.ToString ());
		Assert.DoesNotContain ("InterstitialCompat", log.ToString ());
	}

	[Fact]
	public void CancelledVideoGivesNoReward () {
		AdsController.instance.ShowVideoAds ();
		Player.Run (1.1f);
		AdstirVideoReward.OnCancel (1);
		Assert.Equal (1.0f, music.volume);
		Assert.False (AdsController.instance.ShowVideoFlg);
		Assert.False (adStir.loaded);
		Assert.DoesNotContain ("Video reward given", log.ToString ());
	}
}
