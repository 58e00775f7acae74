/*
 * Duel states; all comes first and is therefore the default value zero.
 */
namespace com.VelteRel.Duels.Data
{
	public enum DuelState
	{
		all, pending, waiting, approved, hidden, notfriend
	}
}
