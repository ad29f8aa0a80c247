// Stand-in for the phone's local notifications (Area730.Notifications), which are not rebuilt here:
// what is scheduled is kept in a list, as the phone would keep it.
using System.Collections.Generic;

namespace Area730.Notifications {

	public class Notification {
		public int id;
		public string title, message;
		public long delay;
	}

	public class NotificationBuilder {
		private Notification notification = new Notification ();

		public NotificationBuilder (int id, string title, string message) {
			notification.id = id;
			notification.title = title;
			notification.message = message;
		}

		public NotificationBuilder setAlertOnlyOnce (bool once) { return this; }
		public NotificationBuilder setDelay (long milliseconds) { notification.delay = milliseconds; return this; }
		public NotificationBuilder setSmallIcon (string icon) { return this; }
		public NotificationBuilder setSound (string sound) { return this; }
		public NotificationBuilder setTicker (string ticker) { return this; }
		public Notification build () { return notification; }
	}

	public static class AndroidNotifications {
		public static List<Notification> scheduled = new List<Notification> ();
		public static void scheduleNotification (Notification notification) { scheduled.Add (notification); }
		public static void cancelAll () { scheduled.Clear (); }
	}
}
