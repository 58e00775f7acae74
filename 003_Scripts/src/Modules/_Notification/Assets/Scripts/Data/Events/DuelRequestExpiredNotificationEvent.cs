/*
 * Duel-expiry notice that stores the duel id both as DuelId and as the base FriendId.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class DuelRequestExpiredNotificationEvent : NotificationEvent
    {
        public readonly string DuelId;

        public DuelRequestExpiredNotificationEvent(string duelId) : base(duelId, NotificationType.duelRequestExpired)
        {
            DuelId = duelId;
        }
    }
}
