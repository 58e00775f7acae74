/*
 * Server contract over shared messaging and Sync: InitializeServer sets the connection limit and
 * listen port, and events report initialization and players connecting or disconnecting.
 */
using System;
using com.VelteRel;

namespace com.VelteRel.Net
{
	public interface INetServer : INetComunication, ISynchronizer
	{
		event Action<INetworkPlayer> PlayerConnected;
		event Action<INetworkPlayer> PlayerDisconnected;
		event Action ServerInitialized;

		void InitializeServer(int connections, int listenPort);
		int MaxConnections { get; }
		int Connections { get; }
		
		bool IsInitialized { get; }




	}
}
