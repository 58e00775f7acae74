/*
 * Notification handler contract: Handle processes one event, and GetHandler<T> takes a handler
 * type and returns a handler.
 */
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Handler
{
	public interface INotificationEventHandler
	{
		void Handle(INotificationEvent notificationEvent);
		INotificationEventHandler GetHandler<T>() where T : INotificationEventHandler;
	}

}
