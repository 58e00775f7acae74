/*
 * Duel-start notice carrying the battle id and connection data; the battle id is also passed as
 * the base FriendId, and connData is kept as given.
 */
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Notification.Data.Events
{
    public class DuelStartedNotificationEvent : NotificationEvent
    {
        public readonly string BattleId;
        public readonly ConnectionData ConnData;

        public DuelStartedNotificationEvent(string battleId, ConnectionData connData) : base(battleId, NotificationType.duelStarted)
        {
            BattleId = battleId;
            ConnData = connData;
        }
    }
}
