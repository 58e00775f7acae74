/*
 * Outcome of a friend battle; winner is the default value zero.
 */
namespace com.VelteRel
{
	public enum FriendBattleResultStatus
	{
		winner,
		loser,
		tied
	}
}
