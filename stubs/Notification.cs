// Stand-in for a community notification-center script (not served by any registry): the center
// that keeps observers by notice name and posts to them, and the notice (who sent it, what it
// carries).
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	static NotificationCenter defaultCenter = new NotificationCenter();
	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter() { return defaultCenter; }

	public void AddObserver(Component observer, string name)
	{
		if (!observers.ContainsKey(name)) observers[name] = new List<Component>();
		observers[name].Add(observer);
	}

	// Sends the message name to each observer still alive; those destroyed with an earlier scene go.
	public void PostNotification(Component sender, string name)
	{
		if (!observers.ContainsKey(name)) return;
		observers[name].RemoveAll(observer => !observer);
		foreach (Component observer in observers[name].ToArray())
			observer.SendMessage(name, new Notification(sender, null));
	}
}

public class Notification
{
	public Component sender;
	public object data;

	public Notification(Component sender, object data)
	{
		this.sender = sender;
		this.data = data;
	}
}
