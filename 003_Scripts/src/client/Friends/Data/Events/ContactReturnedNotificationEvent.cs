/*
 * Notification event tagged contactReturned that carries a friend id plus the friend battle result
 * status, which is fixed at construction.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class ContactReturnedNotificationEvent : NotificationEvent
    {
        public readonly FriendBattleResultStatus Status;
        public ContactReturnedNotificationEvent(string friendId, FriendBattleResultStatus status) : base(friendId, NotificationType.contactReturned)
        {
            Status = status;
        }
    }
}
