/*
 * Notification event tagged friendInvite that carries both the inviting friend's id and their
 * nickname, fixed at construction.
 */
namespace com.VelteRel.Notification.Data.Events
{
    public class FriendInviteNotificationEvent : NotificationEvent
    {
        public readonly string FriendNickname;

        public FriendInviteNotificationEvent(string friendId, string friendNickname) : base(friendId, NotificationType.friendInvite)
        {
            FriendNickname = friendNickname;
        }
    }
}
