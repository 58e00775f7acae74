/*
 * Marks a type as an event; the interface itself declares no members.
 */
namespace com.VelteRel
{
	public interface IEvent
	{
	}
}
