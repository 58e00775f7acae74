/*
 * The client adds connection handling to shared messaging and Sync; Connect accepts one or several
 * addresses, and the password defaults to empty.
 */
using System;
using com.VelteRel;

namespace com.VelteRel.Net
{
	public interface INetClient : INetComunication, ISynchronizer
	{

		event Action Connected;

		bool IsConnected{ get; }

		void Connect(string ip, int remotePort, string password = "");
		void Connect(string[] ips, int remotePort, string password = "");
		
	

	}
}
