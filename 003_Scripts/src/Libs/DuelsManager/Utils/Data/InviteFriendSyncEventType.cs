/*
 * Invite sync event kinds; accept is the default value zero.
 */
namespace com.VelteRel
{
	public enum InviteFriendSyncEventType
	{
		accept, 
		bid, 
		approve, 
		offerBid
	}
}
