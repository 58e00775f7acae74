/*
 * Arena-started notification that keeps the battle id and connection data; the battle id doubles
 * as the base id, and a null battle id becomes an empty string.
 */
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Notification.Data.Events {
    public class ArenaStartedNotifacationEvent : NotificationEvent
    {
	    public readonly string BattleId;
	    public readonly ConnectionData ConnData;
		    
	    public ArenaStartedNotifacationEvent(string battleId, ConnectionData connData) : base(battleId+string.Empty, NotificationType.arenaStarted)
	    {
		    BattleId = battleId;
		    ConnData = connData;
	    }
    }
}
