// Plain stand-in for the device's local notifications: send schedules the notification at its
// fire date, cancel removes it; scheduled lists what the device would show. Each one scheduled
// or cancelled is printed as one line on standard output.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ELANNotification {
	public static readonly List<ELANNotification> scheduled = new List<ELANNotification>();
	public int ID;
	public string title;
	public string message;
	public bool useSound;
	public DateTime fireDate;

	static ELANNotification() {
		FrameRunner.onReset += scheduled.Clear;
	}

	public void setFireDate(DateTime date) {
		fireDate = date;
	}

	public void send() {
		scheduled.RemoveAll(notification => notification.ID == ID);
		scheduled.Add(this);
		Console.WriteLine("Notification " + ID + " in " + Math.Round((fireDate - DateTime.Now).TotalHours) + " h: " + title + ": " + message);
	}

	public void cancel() {
		if (scheduled.RemoveAll(notification => notification.ID == ID) > 0) {
			Console.WriteLine("Notification " + ID + " cancelled");
		}
	}
}
