/*
 * Friend battle invitation notice: the friend id goes to the base FriendId and the invitation code
 * goes to Code.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class FriendBattleInvitationNotificationEvent : NotificationEvent
    {
        public readonly string Code;

        public FriendBattleInvitationNotificationEvent(string friendId, string code) : base(friendId, NotificationType.friendBattleInvitation)
        {
            Code = code;
        }
    }
}
