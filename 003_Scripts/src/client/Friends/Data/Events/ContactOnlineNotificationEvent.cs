/*
 * Notification event with just a friend id, tagged contactOnline so handlers can match it by type.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class ContactOnlineNotificationEvent : NotificationEvent
    {
        public ContactOnlineNotificationEvent(string friendId) : base(friendId, NotificationType.contactOnline)
        {
        }
    }
}
