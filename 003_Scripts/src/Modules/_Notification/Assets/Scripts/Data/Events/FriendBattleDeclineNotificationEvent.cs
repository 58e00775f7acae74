/*
 * Friend-battle decline notice carrying the invitation code, with the base FriendId fixed to
 * "none".
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class FriendBattleDeclineNotificationEvent : NotificationEvent
    {
        public readonly string Code;

        public FriendBattleDeclineNotificationEvent(string code) : base("none", NotificationType.friendBattleDecline)
        {
            Code = code;
        }
    }
}
