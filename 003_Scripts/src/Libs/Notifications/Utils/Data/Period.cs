/*
 * Time periods; none is the default value zero.
 */
namespace com.VelteRel
{
	public enum Period
	{
		none,
		day,
		week,
		month
	}
}
