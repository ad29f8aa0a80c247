/*
 * Runs frames until InitGame enables the start button, then calls OnClicKStartButton and lets 2.5
 * s of game time pass, then pauses and resumes the app. Along the way it prints the button label,
 * the front fade's alpha, the UI root's active children and the scheduled notification count.
 */
using System;
using System.Linq;
using UnityEngine;
using Area730.Notifications;

// The start: Unity's part for the first scene, then a tap on the start button.
InitGame init = FirstScene.Build ();
while (!init.startButton.enabled) {
	Player.Frame ();
}
Console.WriteLine ("start button: " + init.startButtonText.text);

init.OnClicKStartButton ();
Player.Run (2.5f);
Console.WriteLine ("front fade alpha: " + init.frontFade.GetComponent<UnityEngine.UI.Image> ().color.a);
Console.WriteLine ("under the UI root: " + string.Join (", ", init.uiroot.Cast<Transform> ().Where (t => t.gameObject.activeSelf).Select (t => t.name)));

Player.Pause (true);
Console.WriteLine ("notices scheduled on pause: " + AndroidNotifications.scheduled.Count);
Player.Pause (false);
Console.WriteLine ("notices scheduled on resume: " + AndroidNotifications.scheduled.Count);
