/*
 * Notification event built with the string "debug" and NotificationType.debug, carrying one
 * free-text Message.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class DebugNotificationEvent : NotificationEvent
    {
        public readonly string Message;

        public DebugNotificationEvent(string message) : base("debug", NotificationType.debug)
        {
            Message = message;
        }
    }
}
