/*
 * Game event for a connected player that carries an avatar and an aura number with the player id;
 * the empty constructor leaves both numbers at zero and the id null.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
	public class PlayerIsConnectedTFEvent : HasAttributes, IGameEvent, IParserData
	{
		public PlayerIsConnectedTFEvent()
		{	
		}

		public PlayerIsConnectedTFEvent(string playerId, int avatar, int aura)
		{
			Avatar = avatar;
			Aura = aura;
			PlayerId = playerId;
		}

		public int Avatar { get; set; }
		public int Aura { get; set; }
		public string PlayerId { get; set; }
	}
}
