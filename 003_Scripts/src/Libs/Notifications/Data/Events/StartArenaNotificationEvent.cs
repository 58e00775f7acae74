/*
 * Event for starting an arena battle, typed startArenaBattle, carrying the arena id, weapon group
 * id and timer.
 */
namespace com.VelteRel.Notification.Data.Events {
    public class StartArenaNotificationEvent : NotificationEvent
    {
	    public readonly int ArenaId;
	    public readonly int WeaponGroupId;
	    public readonly int Timer;
		    
	    /// <summary>
	    /// Appending string.Empty turns the id into its decimal string for the base, so 42 becomes
	    /// "42".
	    /// </summary>
	    public StartArenaNotificationEvent(int arenaId, int weaponGroupId, int timer) : base(arenaId+string.Empty, NotificationType.startArenaBattle)
	    {
		    ArenaId = arenaId;
		    WeaponGroupId = weaponGroupId;
		    Timer = timer;
	    }
    }
}
