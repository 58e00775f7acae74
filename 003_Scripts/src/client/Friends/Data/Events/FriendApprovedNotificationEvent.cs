/*
 * Notification event with just a friend id, tagged friendApproved so handlers can match it by
 * type.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class FriendApprovedNotificationEvent : NotificationEvent
    {
        public FriendApprovedNotificationEvent(string friendId) : base(friendId, NotificationType.friendApproved)
        {
        }
    }
}
