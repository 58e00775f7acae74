/*
 * Handle takes an event together with game data; GetHandler<T> is parameterized by a handler type.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;

namespace com.VelteRel.BattleServer.Model.Handlers
{
	public interface IGameEventHandler
	{
		void Handle(IGameEvent gameEvent, IGameData gameData);
		IGameEventHandler GetHandler<T>() where T : IGameEventHandler;
	}

}
