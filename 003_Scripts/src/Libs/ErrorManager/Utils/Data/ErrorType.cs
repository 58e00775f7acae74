/*
 * Error type enumeration whose only member is None.
 */
namespace com.VelteRel
{
	public enum ErrorType
	{
		None
	}
}
