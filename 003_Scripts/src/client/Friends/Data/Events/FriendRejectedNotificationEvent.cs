/*
 * Notification event with only a friend id, tagged friendRejected so handlers can match it by
 * type.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class FriendRejectedNotificationEvent : NotificationEvent
    {
        public FriendRejectedNotificationEvent(string friendId) : base(friendId, NotificationType.friendRejected)
        {            
        }
    }
}
