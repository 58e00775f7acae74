/*
 * Notification event that is also data, tagged with a NotificationType.
 */
using System;
using com.VelteRel.Notification.Handler;

namespace com.VelteRel.Notification.Data.Events
{
	public interface INotificationEvent : IEvent, IData
	{
		NotificationType Type { get; }
	}
}
