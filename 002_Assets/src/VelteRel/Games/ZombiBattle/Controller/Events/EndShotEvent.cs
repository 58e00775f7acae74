/*
 * Event data naming the player whose shot has ended, by string ID.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events {
	using Net.Parse;
	using BattleServer.Events;
    using BattleServer.Model.Events;

    public class EndShotEvent : IGameEvent, IParserData {

		public string PlayerId;

		public EndShotEvent ()
		{
		}

		public EndShotEvent (string playerId)
		{
			PlayerId = playerId;
		}
	}
}
