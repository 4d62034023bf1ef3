using UnityEngine;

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
