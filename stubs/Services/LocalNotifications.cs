// Stand-in for the Simple Local Notifications plugin (SimpleLocalNotifications.LocalNotifications):
// there is no device notification centre here, so each scheduled notification is kept in scheduled.
using System.Collections.Generic;
using UnityEngine;

namespace SimpleLocalNotifications
{
	public class LocalNotifications
	{
		public class Notification
		{
			public int delay;
			public string title, message;
			public bool callBack;
		}

		public static List<Notification> scheduled = new List<Notification>();

		public static void SchedulewithCallBack(int delay, string title, string message, bool callBack)
		{
			scheduled.Add(new Notification { delay = delay, title = title, message = message, callBack = callBack });
			Debug.Log("LocalNotifications: in " + delay + ": " + title + " - " + message);
		}
	}
}
