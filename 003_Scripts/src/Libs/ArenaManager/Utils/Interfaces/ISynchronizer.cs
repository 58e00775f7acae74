/*
 * Single Sync operation shared by the client and server network contracts.
 */
namespace com.VelteRel.Net
{
	public interface ISynchronizer
	{
		void Sync();
	}
}
