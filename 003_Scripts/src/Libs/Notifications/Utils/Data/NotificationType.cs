/*
 * Notification kinds, numbered by declaration order from debug at 0 to arenaClosed at 20;
 * inserting a member renumbers every member after it.
 */
namespace com.VelteRel
{
	public enum NotificationType
	{
		debug,
		friendBattleEvent,
		friendBattleInvitation,
		friendBattleDecline,
		battleCallDecline,
		friendInvite,
		friendRemoved,
		friendApproved,
		friendRejected,
		contactOnline,
		contactOffline,
		contactInBattle,
		contactReturned,
		timeForDuel,
		duelResult,
		duelStarted,
		duelRequestExpired,
		nextDuel,
		startArenaBattle,
		arenaStarted,
		arenaClosed
	}
}
