/*
 * Peer identity: external IP and port, GUID, and a second IP address and port.
 */
namespace com.VelteRel.Net
{
	public interface INetworkPlayer
	{
		string ExternalIP { get; }
		int ExternalPort { get; }

		string GUID { get; }

		string IpAddress { get; }

		int Port { get; }
	}
}
