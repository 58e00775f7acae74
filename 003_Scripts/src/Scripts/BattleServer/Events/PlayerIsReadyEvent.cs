/*
 * Game event stating that the player with the given id is ready; the empty constructor leaves the
 * id null.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
	public class PlayerIsReadyEvent : IGameEvent, IParserData
	{
		public PlayerIsReadyEvent()
		{
		}

		public PlayerIsReadyEvent(string playerId)
		{
			PlayerId = playerId;
		}

		public string PlayerId { get; set; }
	}
}
