/*
 * Wraps a child handler and, as its own step, copies the bid state of a friend battle event into
 * the shared BiddingState passed to the constructor. An event is applied only when it is a
 * FriendBattleNotificationEvent and its type is also friendBattleEvent; any other event leaves the
 * state untouched.
 */
using com.VelteRel.Debug;
using com.VelteRel.Matching.Data;
using com.VelteRel.Notification.Data.Events;

namespace com.VelteRel.Notification.Handler
{
    public class NEFriendBattleBetHandler : NotificationEventHandlerWrapper
    {
        private BiddingState _biddingState;

        public NEFriendBattleBetHandler(BiddingState biddingState, INotificationEventHandler childHandler)
            : base(childHandler)
        {
            _biddingState = biddingState;
        }

        protected override void OwnHandle(INotificationEvent notificationEvent)
        {
            if (notificationEvent is FriendBattleNotificationEvent && 
                notificationEvent.Type == NotificationType.friendBattleEvent)
            {
                DebugManager.Log("NEFriendBattleBetHandler ");
                var e = (FriendBattleNotificationEvent) notificationEvent;
                // Bid, Bidding, Ready and OppReady are overwritten together, so after this step
                // those four fields match the latest event's state.
                _biddingState.Bid = e.State.Bid;
                _biddingState.Bidding = e.State.Bidding;
                _biddingState.Ready = e.State.Ready;
                _biddingState.OppReady = e.State.OppReady;
            }
        }
    }
}
