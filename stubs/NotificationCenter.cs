// Stands in for the notification board script: posts reach the observers of a name through SendMessage.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	public class Notification
	{
		public Component sender;
		public string name;
	}

	static NotificationCenter defaultCenter;
	public static NotificationCenter DefaultCenter
	{
		get { return defaultCenter ?? (defaultCenter = new NotificationCenter()); }
	}

	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
			observers[name] = list = new List<Component>();
		if (!list.Contains(observer))
			list.Add(observer);
	}

	public void PostNotification(Component sender, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
			return;
		// Observers destroyed with their scene are dropped, so a reloaded scene does not count twice.
		list.RemoveAll(o => o == null);
		Notification note = new Notification { sender = sender, name = name };
		// A copy, since handlers may add observers.
		foreach (Component o in list.ToArray())
			o.gameObject.SendMessage(name, note);
	}
}
