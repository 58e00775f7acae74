/*
 * Friend battle update notice holding the invitation code and a BiddingData state as given, with
 * the friend id stored in the base FriendId.
 */
using com.VelteRel.Matching.Web.InviteFriendSync;

namespace com.VelteRel.Notification.Data.Events
{
    public class FriendBattleNotificationEvent : NotificationEvent
    {
        public readonly string Code;
        public readonly BiddingData State;

        public FriendBattleNotificationEvent(string friendId, string code, BiddingData state) : base(friendId, NotificationType.friendBattleEvent)
        {
            Code = code;
            State = state;
        }
    }
}
