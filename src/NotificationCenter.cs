using UnityEngine;
using System.Collections.Generic;

public class Notification 
{
	public Component sender;
	public string name;
	public object data;
	
	/// <summary>
	/// The two-argument form leaves data null for notifications without a payload.
	/// </summary>
	public Notification(Component aSender, string aName)
	{
		sender = aSender;
		name = aName;
		data = null;
	}
	
	public Notification(Component aSender, string aName, object aData)
	{
		sender = aSender;
		name = aName;
		data = aData;
	}
}

/// <summary>
/// Single message hub: observers register a method name and every post with that name is sent to
/// the observers still alive, through SendMessage with a Notification.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter()
	{
		if (defaultCenter == null)
		{
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	/// <summary>
	/// The observer needs a method called name; registering twice for the same name counts once.
	/// </summary>
	public void AddObserver(Component observer, string name)
	{
		List<Component> lista;
		if (!observers.TryGetValue(name, out lista))
		{
			lista = new List<Component>();
			observers[name] = lista;
		}
		if (!lista.Contains(observer))
		{
			lista.Add(observer);
		}
	}

	public void PostNotification(Component sender, string name)
	{
		PostNotification(sender, name, null);
	}

	public void PostNotification(Component sender, string name, object data)
	{
		List<Component> lista;
		if (!observers.TryGetValue(name, out lista))
		{
			return;
		}
		// Destroyed observers compare equal to null and are dropped.
		lista.RemoveAll(o => o == null);
		Notification notification = new Notification(sender, name, data);
		// A copy is walked, so handlers may register or destroy observers during the post.
		foreach (Component observer in lista.ToArray())
		{
			if (observer != null)
			{
				observer.SendMessage(name, notification);
			}
		}
	}
}
