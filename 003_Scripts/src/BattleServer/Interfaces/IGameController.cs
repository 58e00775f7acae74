/*
 * The client controller reports readiness, connection and input per player id and raises
 * OnGetPlayers; the server controller reports disconnections by player id.
 */
using System;
using com.VelteRel.BattleServer.Input;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model
{
	public interface IBSClientController
	{
		event Action<IPlayer[]> OnGetPlayers;
		IPlayer GetPlayer(string id);
		void IsReady(string playerId);
		void IsConnected(string playerId);
		void InputActionIs(BSInputAction inputAction);
	}

	public interface IBSServerController
	{
		void PlayerDisconnected(string playerId);
	}
}
