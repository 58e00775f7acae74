/*
 * Notification event with just a friend id, tagged friendRemoved so handlers can match it by type.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class FriendRemovedNotificationEvent : NotificationEvent
    {
        public FriendRemovedNotificationEvent(string friendId) : base(friendId, NotificationType.friendRemoved)
        {            
        }
    }
}
