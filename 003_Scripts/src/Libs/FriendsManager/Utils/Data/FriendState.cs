/*
 * Six states for a friend entry, including all and notfriend.
 */
namespace com.VelteRel.Friends.Data
{
	public enum FriendState
	{
		all, pending, waiting, approved, hidden, notfriend
	}
}
