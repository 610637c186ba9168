// Stand-in for the notice class of a community notification-center script (not served by any
// registry): who sent it and what it carries.
using UnityEngine;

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
