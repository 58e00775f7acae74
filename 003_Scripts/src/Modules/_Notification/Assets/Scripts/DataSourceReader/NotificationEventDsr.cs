/*
 * Turns a polled NotificationResults batch into typed notification events and adds them to a
 * NotificationEventQueue. ReadCore narrows both inputs, then walks the raw events in order. For
 * each one, the switch on its Type picks the event class and copies only the fields that type
 * uses, and the result goes to the queue. Nothing is read when either input has the wrong type.
 */
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.Data.Events;
using com.VelteRel.Notification.Web.LongPolling;

namespace com.VelteRel.Notification.DataSourceReader
{
    public class NotificationEventDsr : DataSourceReaderCore
    {
        /// <summary>
        /// Registers NotificationResults with the base reader as this reader's source type.
        /// </summary>
        public NotificationEventDsr() : base(typeof(NotificationResults))
        {
        }

        /// <summary>
        /// Both arguments arrive as general types and are narrowed with as, which yields null on a
        /// mismatch instead of throwing.
        /// </summary>
        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var notificationEvents = source as NotificationResults;
            var eventData = data as NotificationEventQueue;

            // A wrong data or source type skips the whole batch without error; an empty Events
            // array adds nothing.
            if (eventData != null && notificationEvents != null)
            {
                for (int i = 0; i < notificationEvents.Events.Length; i++)
                {
                    // Reset on each pass, so a type with no case below leaves it null instead of
                    // carrying over the previous event.
                    NotificationEvent notificationEvent = null;
                    var we = notificationEvents.Events[i];
                    // Each case reads a different subset of the raw fields; fields that a type
                    // does not use are ignored.
                    switch (we.Type)
                    {
                        case NotificationType.debug:
                            notificationEvent = new DebugNotificationEvent(we.Message);
                            break;
                        case NotificationType.nextDuel:
                            notificationEvent = new NextDuelNotificationEvent(we.StartsIn);
                            break;
                        case NotificationType.duelRequestExpired:
                            notificationEvent = new DuelRequestExpiredNotificationEvent(we.DuelId);
                            break;
                        case NotificationType.duelStarted:
                            notificationEvent = new DuelStartedNotificationEvent(we.BattleId, we.ConnectionData);
                            break;
                        case NotificationType.duelResult:
                            // duelResult and timeForDuel both take the duel id first and pass null
                            // as their second argument.
                            notificationEvent = new DuelResultNotificationEvent(we.DuelId, null, we.Result, we.BetId, we.WinnerValue, we.Cancel, we.ScheduledAt);
                            break;
                        case NotificationType.timeForDuel:
                            notificationEvent = new TimeForDuelNotificationEvent(we.DuelId, null, we.FromNickname, we.TimeLeft, we.BetId);
                            break;
                        case NotificationType.friendBattleEvent:
                            // friendBattleEvent keys the event by FromId, while
                            // friendBattleInvitation below uses InviteToBattleFriendId; both carry
                            // CodeOfInviteToBattle.
                            notificationEvent = new FriendBattleNotificationEvent(we.FromId, we.CodeOfInviteToBattle, we.State);
                            break;
                        case NotificationType.friendInvite:
                            notificationEvent = new FriendInviteNotificationEvent(we.FromId, we.FromNickname);
                            break;
                        case NotificationType.friendApproved:
                            notificationEvent = new FriendApprovedNotificationEvent(we.FromId);
                            break;
                        case NotificationType.friendRejected:
                            notificationEvent = new FriendRejectedNotificationEvent(we.FromId);
                            break;
                        case NotificationType.friendRemoved:
                            notificationEvent = new FriendRemovedNotificationEvent(we.FromId);
                            break;
                        case NotificationType.friendBattleInvitation:
                            notificationEvent = new FriendBattleInvitationNotificationEvent(we.InviteToBattleFriendId, we.CodeOfInviteToBattle);
                            break;
                        case NotificationType.friendBattleDecline:
                            // Both decline types carry only the invitation code, and their
                            // constructors fix the base FriendId to "none".
                            notificationEvent = new FriendBattleDeclineNotificationEvent(we.CodeOfInviteToBattle);
                            break;
                        case NotificationType.battleCallDecline:
                            notificationEvent = new BattleCallDeclineNotificationEvent(we.CodeOfInviteToBattle);
                            break;
                        case NotificationType.contactInBattle:
                            // Contact events are keyed by the raw Id; only contactReturned also
                            // passes StatusOfBattle.
                            notificationEvent = new ContactInBattleNotificationEvent(we.Id);
                            break;
                        case NotificationType.contactOffline:
                            notificationEvent = new ContactOfflineNotificationEvent(we.Id);
                            break;
                        case NotificationType.contactOnline:
                            notificationEvent = new ContactOnlineNotificationEvent(we.Id);
                            break;
                        case NotificationType.contactReturned:
                            notificationEvent = new ContactReturnedNotificationEvent(we.Id, we.StatusOfBattle);
                            break;
                        case NotificationType.arenaStarted:
                            // arenaStarted copies the same battle id and connection data as
                            // duelStarted, but into a different event class.
                            notificationEvent = new ArenaStartedNotifacationEvent(we.BattleId, we.ConnectionData);
                            break;
                        case NotificationType.startArenaBattle:
                            notificationEvent = new StartArenaNotificationEvent(we.ArenaId, we.WeaponGroupID, we.Number);
                            break;
                        case NotificationType.arenaClosed:
                            notificationEvent = new ArenaClosedNotificationEvent(we.ArenaId);
                            break;
                    }

                    // Runs once for every raw event, whether or not its type matched a case.
                    eventData.Add(notificationEvent);
                }
            }
        }
    }
}
