/*
 * Battle-call decline notice carrying the invitation code; its base FriendId is always the fixed
 * string "none".
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class BattleCallDeclineNotificationEvent : NotificationEvent
    {
        public readonly string Code;

        public BattleCallDeclineNotificationEvent(string code) : base("none", NotificationType.battleCallDecline)
        {
            Code = code;
        }
    }
}
