/*
 * Game event for a connected player, carrying the player id and an optional active item list; the
 * constructor sets only the id.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
	public class PlayerIsConnectedEvent : HasAttributes, IGameEvent, IParserData
	{
		public PlayerIsConnectedEvent()
		{
		}

		public PlayerIsConnectedEvent(string playerId)
		{
			PlayerId = playerId;
		}

		public string PlayerId { get; set; }
		public string[] ActiveItems { get; set; }
	}
}
