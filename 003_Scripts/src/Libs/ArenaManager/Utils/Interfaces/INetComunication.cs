/*
 * Shared messaging contract: raw byte requests go out, raw byte responses arrive through an event,
 * and Disconnect ends the link.
 */
using System;
using com.VelteRel;

namespace com.VelteRel.Net
{
	public interface INetComunication
	{
		event Action Disconnected;
		void Disconnect();
	
		void SendRequest(byte[] data);
		event Action<byte[]> ResponseRecieved;
	}
}
