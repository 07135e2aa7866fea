// Stands in for the Fello push notification plugin component. Nothing is delivered: local
// notifications are logged and kept in Scheduled until cancelled by id.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FelloPush : MonoBehaviour {
	readonly List<(string message, DateTime time, string id)> scheduled = new List<(string message, DateTime time, string id)>();

	/// <summary>The notifications scheduled and not cancelled, in order (read by tests).</summary>
	public IReadOnlyList<(string message, DateTime time, string id)> Scheduled { get { return scheduled; } }

	public void ScheduleLocalNotification(string message, DateTime time, string id){
		scheduled.Add((message, time, id));
		Debug.Log("FelloPush stand-in: schedule " + id + " at " + time.ToString("o") + ": " + message);
	}

	public void CancelLocalNotification(string id){
		int removed = scheduled.RemoveAll(n => n.id == id);
		Debug.Log("FelloPush stand-in: cancel " + id + " (" + removed + " removed)");
	}
}
