/*
 * Base for concrete notification handlers: subclasses supply Handle, and GetHandler<T> returns
 * this handler when it is a T and null otherwise.
 */
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Handler
{
    public abstract class NotificationEventHandlerCore : INotificationEventHandler
    {

        protected NotificationEventHandlerCore()
        {
            
        }

        public abstract void Handle(INotificationEvent notificationEvent);

        /// <summary>
        /// Checks only this instance itself and looks at no other handler.
        /// </summary>
        public INotificationEventHandler GetHandler<T>() where T : INotificationEventHandler
        {
            if (this is T)
            {
                return this;
            }
            return null;
        }
    }
}
