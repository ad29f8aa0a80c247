/*
 * Tests for the notification, screenshot and vibration parts of the game. Each test makes its
 * components with Make and moves time with Player. It then checks the notices queued in
 * AndroidNotifications.scheduled, files under persistentDataPath, the saved JSON or the console
 * log that the base class captures.
 */
using System.IO;
using System.Linq;
using Area730.Notifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NoticeTests : SceneTest {

	[Fact]
	public void PauseAndQuitScheduleTheComebackNoticesAndResumeClearsThem () {
		Make<LocalNotificationManager> ();
		// Asserting false on the second manager's object checks that it is destroyed, so only one
		// manager stays alive.
		Assert.False (Make<LocalNotificationManager> ().gameObject);
		Player.Frame ();
		Player.Pause (true);
		var notices = AndroidNotifications.scheduled;
		Assert.Equal (Enumerable.Range (1, 59), notices.Select (n => n.id));
		// The last notice's delay is 59 times the step of 259200000, so each id adds one more
		// step.
		Assert.Equal (259200000L * 59, notices [58].delay);
		// The fourth message repeats the first.
		Assert.Equal (new[] { "振り向いちゃダメ！！", "背後に「気配」を感じる……", "誰か……助けて……", "振り向いちゃダメ！！" }, notices.Take (4).Select (n => n.message));
		Player.Pause (false);
		// notices is the live scheduled list, so this checks that un-pausing empties it in place.
		Assert.Empty (notices);

		// The justClear flag adds a 60th notice at the front with a short delay of 1000, and
		// quitting saves the flag as false.
		UserData.instance.data.justClear = true;
		Player.Quit ();
		Assert.Equal (60, notices.Count);
		Assert.Equal ("次はあなた……", notices [0].message);
		Assert.Equal (1000, notices [0].delay);
		Assert.False (SavedData ().justClear);

		for (int i = 0; i < 50; i++) {
			LocalNotificationManager.instance.JustFireNotice ("now");
		}
		// Fifty more calls would give 110 notices, but the count stops at 99, and the last one
		// keeps id 99 with no delay.
		Assert.Equal (99, notices.Count);
		Assert.Equal (99, notices.Last ().id);
		Assert.Equal (0, notices.Last ().delay);
	}

	[Fact]
	public void ScreenshotOpensTheShareScreenUnderMain () {
		Transform uiroot = new GameObject ("UIRoot").transform;
		Make<Main> ().uiroot = uiroot;
		Screenshot screenshot = Make<Screenshot> ();
		screenshot.scrMode = 2;
		string file = Application.persistentDataPath + "/screenshot.png";
		File.WriteAllText (file, "old");
		screenshot.SSStart ();
		// Starting a capture deletes the old file first, and the new file only appears once 0.35 s
		// have run.
		Assert.False (File.Exists (file));
		Player.Run (0.35f);
		Assert.True (File.Exists (file));
		screenshot.SSStart ();
		Assert.True (File.Exists (file));
		Player.Run (1.0f);
		ShareScreen share = uiroot.GetComponentsInChildren<ShareScreen> ().Single ();
		Assert.Equal (2, share.scrMode);
		Assert.Equal (1, share.GetComponent<Image> ().sprite.texture.width);
	}

	[Fact]
	public void VibrateFollowsTheSetting () {
		Make<Main> ();
		DebugWindow debug = Make<DebugWindow> ();
		debug.Vibrate ();
		Assert.Contains ("vibrates", log.ToString ());
		UserData.instance.data.enableVibrate = false;
		log.GetStringBuilder ().Clear ();
		debug.Vibrate ();
		Assert.DoesNotContain ("vibrates", log.ToString ());
	}
}
