/*
 * Steps game time and checks tweened UI and sound. A window scales and fades its children in, then
 * out on close until it is destroyed. Key frames drive position, rotation, scale and a sprite
 * loop. FadeUIImage moves alpha only with autoStart, and BGMManager plays by name, mutes and fades
 * volume. Each Run moves a fixed amount of game time, so a check's range says how far a tween has
 * gone.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimeTests : SceneTest {

	[Fact]
	public void WindowGrowsAndFadesInThenShrinksFadesOutAndGoes () {
		BasicWindowCtrlZenroTro window = Make<BasicWindowCtrlZenroTro> ();
		// The scale set before the first frame is the size the window grows back to.
		window.transform.localScale = new Vector3 (2, 2, 2);
		Image image = Make<Image> (window.gameObject);
		Text text = Make<Text> (image.gameObject);
		Player.Frame ();
		Assert.InRange (window.transform.localScale.x, 0.01f, 1.0f);
		Assert.InRange (text.color.a, 0.01f, 0.5f);
		Player.Run (0.7f);
		Assert.Equal (2, window.transform.localScale.x);
		Assert.Equal (1, image.color.a);
		Assert.Equal (1, text.color.a);
		// The children's fade components have destroyed themselves at the end of their tweens.
		Assert.Empty (window.GetComponentsInChildren<AttachForUIChildrenZenroTro> ());

		window.OnCloseButton ();
		Player.Run (0.35f);
		Assert.InRange (window.transform.localScale.x, 0.01f, 0.1f);
		Assert.InRange (image.color.a, 0.01f, 0.1f);
		Player.Run (0.35f);
		Assert.InRange (image.color.a, 0, 0.01f);
		// False by the engine's bool conversion, which the destroyed window fails.
		Assert.False (window.gameObject);
	}

	[Fact]
	public void KeyFramesRunEveryChannelToTheLastKey () {
		Sprite first = new Sprite (), second = new Sprite ();
		Image image = Make<Image> ();
		BasicAnimeZenroTro anime = image.gameObject.AddComponent<BasicAnimeZenroTro> ();
		anime.positionArray = new[] { new Vector3 (1, 0, 0), new Vector3 (2, 3, 0) };
		anime.rotationArray = new[] { new Vector3 (0, 0, 90) };
		anime.scaleArray = new[] { new Vector3 (3, 3, 3) };
		anime.spriteArray = new[] { first, second };
		// At 0.3 s per sprite with looping, the sprite is first, then second from 0.3 s, then
		// first again from 0.6 s.
		anime.spriteWait = new[] { 0.3f, 0.3f };
		anime.startScaleZero = anime.spriteLoop = anime.autoStart = true;
		Player.Frame ();
		Assert.InRange (anime.transform.localScale.x, 0.01f, 1.0f);
		Assert.Same (first, image.sprite);
		Player.Run (0.3f);
		Assert.Same (second, image.sprite);
		Player.Run (0.3f);
		Assert.Same (first, image.sprite);
		Player.Run (0.5f);
		Transform t = anime.transform;
		Assert.Equal (new[] { 2f, 3f, 90f, 3f }, new[] { t.localPosition.x, t.localPosition.y, t.eulerAngles.z, t.localScale.x });
	}

	[Fact]
	public void FadeTakesTheAlphaFromToOverTweenDurationOnlyWhenAutoStarted () {
		FadeUIImage fade = Make<Image> ().gameObject.AddComponent<FadeUIImage> ();
		fade.from = 1;
		fade.to = 0.2f;
		fade.tweenDuration = 0.5f;
		fade.autoStart = true;
		Image still = Make<Image> ();
		// Left at its defaults, without autoStart, so its alpha stays at 1.
		still.gameObject.AddComponent<FadeUIImage> ();
		Player.Run (0.25f);
		Assert.InRange (fade.GetComponent<Image> ().color.a, 0.21f, 0.99f);
		Player.Run (0.25f);
		Assert.Equal (0.2f, fade.GetComponent<Image> ().color.a);
		Assert.Equal (1, still.color.a);
	}

	[Fact]
	public void MusicPlaysByNameMutesAndFades () {
		AudioSource source = Make<AudioSource> ();
		BGMManager bgm = source.gameObject.AddComponent<BGMManager> ();
		bgm.playBGM ("bgm_title");
		AudioClip clip = source.clip;
		Assert.Equal ("bgm_title", clip.name);
		Assert.True (source.isPlaying);
		bgm.playBGM ("bgm_title");
		Assert.Same (clip, source.clip);
		bgm.playBGM ("");
		Assert.False (source.isPlaying);

		bgm.Mute (true);
		Assert.Equal (0, source.volume);
		bgm.Mute (false);
		Assert.Equal (1, source.volume);
		// As the checks show, volume goes from 1 to 0 over 2 s.
		bgm.Fade (1, 0, 2);
		Player.Run (1.0f);
		Assert.InRange (source.volume, 0.001f, 0.99f);
		Player.Run (1.05f);
		Assert.Equal (0, source.volume);
	}
}
