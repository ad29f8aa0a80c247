/*
 * Schedules Android local notifications through Area730. Awake keeps one persistent instance named
 * _LocalNotificationController and destroys duplicates. On start and on resume, pending
 * notifications are cancelled. On pause or quit they are cancelled and rescheduled: a one-second
 * notice if justClear is set, then 59 comeback reminders three days apart that rotate three
 * messages, followed by a save.
 */
using UnityEngine;

public class LocalNotificationManager : MonoBehaviour {
	private const int maxNotification = 100;
	private int labelSeq = 0;
	public Area730.Notifications.NotificationBuilder builder;
	bool NotifyExist = false;
	private UserData userData;

	public static LocalNotificationManager instance;
	
	void Awake () {
		// An object with that name means an earlier instance survived; this copy destroys itself
		// before renaming anything.
		if ( GameObject.Find ("_LocalNotificationController") )
		{
			Destroy ( gameObject );
			return;
		}
		
		gameObject.name = "_LocalNotificationController";
		
		DontDestroyOnLoad (gameObject);
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		userData = UserData.instance;
		ResetNotice ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnApplicationQuit(){
		ResetNotice ();
		SetNotice ();
	}
	
	void OnApplicationPause(bool pause) {
		if (pause) {
			//アプリケーションがポーズしているとき
			ResetNotice ();
			SetNotice ();
		} else {
			//アプリケーションが再開したとき
			ResetNotice ();
		}
	}
	
	private void SetNotice ()
	{
        // userData is set in Start, so a pause or quit before Start schedules nothing.
        if ( userData == null ) {
            return;
        }
		// justClear is cleared once its notice is queued, and it is persisted by the Save at the
		// end.
		if ( userData.data.justClear == true ) {
			SendNotice ( "次はあなた……" , 1 , string.Empty );
			userData.data.justClear = false;
		}

		Debug.Log ( this + "**************** Comback notice" );
		int j = 0;
		long i = 0;
		// k runs from 1 to 59, so reminders fall at 3, 6, … 177 days, with j cycling 0, 1, 2
		// through the messages.
		for (int k = 1; k < 60; k++) {

			i = 259200 * k; //３日の時間(秒）
			if (j == 0) {

				SendNotice ("振り向いちゃダメ！！", i, string.Empty);
				j++;
			} else if (j == 1) {
				SendNotice ("背後に「気配」を感じる……", i, string.Empty);
				j++;
			} else if (j >= 2) {
				SendNotice ("誰か……助けて……", i, string.Empty);
				j = 0;
			}
		}

		NotifyExist = true;
		Debug.Log ("################################### set local notif end");
	    UserData.Save ();
	}

	public void JustFireNotice(string message){
		SendNotice (message, 0, string.Empty);
	}
	
	private void SendNotice (string text, long setsec, string soundName)
	{
		// Incremented first, so IDs start at 1; with the limit of 100, IDs 1–99 can be scheduled,
		// and one SetNotice uses at most 60.
		labelSeq++;
		
		if (labelSeq < LocalNotificationManager.maxNotification) {
			string title = "いつ死にますか";
			// Seconds become milliseconds in a long: 177 days is 15,292,800s, or 15,292,800,000ms,
			// which is past the int range.
			setsec *= 1000;
			builder = new Area730.Notifications.NotificationBuilder (labelSeq, title, text);
			builder.setAlertOnlyOnce(true)
				.setDelay(setsec)
				.setSmallIcon ("icon_144")
				.setSound (soundName)
				.setTicker (text);
			Area730.Notifications.AndroidNotifications.scheduleNotification (builder.build ());
		} else {
			return;
		}
	}
	
	// ローカルプッシュ通知の最大数(ラベル数でなく＋１する)が100を超えているので、そのまま通知で起こすことで、通知の最大数に達し、通知機能が壊れてしまうことを防止するメソッド	
	private void ResetNotice ()
	{
		Debug.Log ("Reset Notification");
		Area730.Notifications.AndroidNotifications.cancelAll ();
		// cancelAll clears everything already scheduled, and IDs restart at 1.
		labelSeq = 0;
		NotifyExist = false;
	}
}
