/*
 * Event data pairing a player ID with a teleport ID; the empty constructor leaves both null.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events {
	using Net.Parse;
	using BattleServer.Events;
    using BattleServer.Model.Events;

    public class TeleportEvent : IGameEvent, IParserData {
		public string PlayerId;
		public string TeleportId;

		public TeleportEvent() {}

		public TeleportEvent(string playerId, string teleportId)
		{
			PlayerId = playerId;
			TeleportId = teleportId;
		}
	}
}
