/*
 * Duel availability states; Offline is the default value zero.
 */
namespace com.VelteRel
{
	public enum DuelAvailabilityStatus
	{
		Offline,
		Online,
		InBattle
	}
}
