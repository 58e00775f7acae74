/*
 * Next-duel notice that keeps the starts-in string as StartsIn and also as the base FriendId.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class NextDuelNotificationEvent : NotificationEvent
    {
        public readonly string StartsIn;

        public NextDuelNotificationEvent(string startsIn) : base(startsIn, NotificationType.nextDuel)
        {
            StartsIn = startsIn;
        }
    }
}
