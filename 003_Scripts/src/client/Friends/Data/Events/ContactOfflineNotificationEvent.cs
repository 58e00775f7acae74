/*
 * Notification event with just a friend id, tagged contactOffline so handlers can match it by
 * type.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class ContactOfflineNotificationEvent : NotificationEvent
    {
        public ContactOfflineNotificationEvent(string friendId) : base(friendId, NotificationType.contactOffline)
        {
        }
    }
}
