/*
 * Currency kinds; silver is the default value zero.
 */
namespace com.VelteRel
{
	public enum CurrencyType
	{
		silver,
		gold,
		caps
	}
}
