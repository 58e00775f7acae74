/*
 * Immutable notification carrying a duel's outcome. The duel id also serves as the base event's
 * identifier, and the notification type is always duelResult.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class DuelResultNotificationEvent : NotificationEvent
    {
        public readonly string Code;
        public readonly string DuelId;
        public readonly bool Result;
        public readonly string BetId;
        public readonly int WinnerValue;
        public readonly bool Cancel;
        /// <summary>
        /// Kept as a string; nothing here parses it into a time.
        /// </summary>
        public readonly string ScheduledAt;

        public DuelResultNotificationEvent(string duelId, string code, bool result, string betId, int winnerValue, bool cancel, string scheduledAt) : base(duelId, NotificationType.duelResult)
        {
            DuelId = duelId;
            Code = code;
            Result = result;
            BetId = betId;
            WinnerValue = winnerValue;
            Cancel = cancel;
            ScheduledAt = scheduledAt;
        }
    }
}
