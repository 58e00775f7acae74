/*
 * Arena-closed notification whose base id is the arena id as text; for example, 42 becomes "42".
 */
namespace com.VelteRel.Notification.Data.Events {
    public class ArenaClosedNotificationEvent : NotificationEvent
    {
	    public readonly int ArenaId;
	    public ArenaClosedNotificationEvent(int arenaId) : base(arenaId+string.Empty, NotificationType.arenaClosed)
	    {
		    ArenaId = arenaId;
	    }
    }
}
