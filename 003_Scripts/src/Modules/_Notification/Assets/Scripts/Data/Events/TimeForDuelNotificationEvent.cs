/*
 * Immutable notification that a duel is due. It is keyed by the duel id and always typed
 * timeForDuel, and TimeLeft stays an unparsed string.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class TimeForDuelNotificationEvent : NotificationEvent
    {
        public readonly string Code;
        public readonly string DuelId;
        public readonly string UserName;
        public readonly string TimeLeft;
        public readonly string BetId;

        public TimeForDuelNotificationEvent(string duelId, string code, string userName, string timeLeft, string betId) : base(duelId, NotificationType.timeForDuel)
        {
            DuelId = duelId;
            Code = code;
            UserName = userName;
            TimeLeft = timeLeft;
            BetId = betId;
        }
    }
}
