/*
 * Base for a chain of notification handlers: each wrapper runs its own handling on an event, then
 * passes the same event to the optional child it was built with, so handlers nest into a linked
 * list. GetHandler<T> walks that same chain to find the first handler of a given type, or null.
 */
using NLog;
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Handler
{
    public abstract class NotificationEventHandlerWrapper : INotificationEventHandler
    {
        private readonly INotificationEventHandler _childHandler;

        public NotificationEventHandlerWrapper(INotificationEventHandler childHandler)
        {
            _childHandler = childHandler;
        }

        public void Handle(INotificationEvent notificationEvent)
        {
            log.Debug("Handle" + notificationEvent);
            // Own handling always runs before the child sees the event; a throw here stops the
            // event from reaching the rest of the chain.
            OwnHandle(notificationEvent);
            if (_childHandler != null)
            {
                _childHandler.Handle(notificationEvent);
            }
        }

        protected abstract void OwnHandle(INotificationEvent notificationEvent);

        private Logger log = LogManager.GetLogger("NotificationEventHandlerWrapper");

        public INotificationEventHandler GetHandler<T>() where T : INotificationEventHandler
        {
            if (this is T)
            {
                return this;
            }
            if(_childHandler != null)
            {
                return _childHandler.GetHandler<T>();
            }
            return null;

        }
    }
}
