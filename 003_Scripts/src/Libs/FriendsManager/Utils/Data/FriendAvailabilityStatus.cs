/*
 * Friend availability states; Offline is the default value zero.
 */
namespace com.VelteRel
{
	public enum FriendAvailabilityStatus
	{
		Offline,
		Online,
		InBattle
	}
}
