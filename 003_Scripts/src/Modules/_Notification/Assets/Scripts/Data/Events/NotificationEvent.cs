/*
 * Base notice type holding a FriendId and a Type set at construction; Type has an internal setter,
 * so only this assembly can change it later.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class NotificationEvent : INotificationEvent
    {
        public readonly string FriendId;

        public NotificationEvent(string friendId, NotificationType type)
        {
            FriendId = friendId;
            Type = type;
        }

        #region INotificationEvent implementation

        public NotificationType Type { get; internal set; }
        #endregion
    }
}
