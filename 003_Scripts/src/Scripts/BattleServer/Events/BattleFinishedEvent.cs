/*
 * Game event that carries the winner and the loser of a finished battle as two strings; the empty
 * constructor leaves both null.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
	public class BattleFinishedEvent: IGameEvent, IParserData
	{
		public string Winned;
        public string Loose;

		public BattleFinishedEvent()
		{
		}

		public BattleFinishedEvent(string winned, string loose)
		{
			Winned = winned;
            Loose = loose;
		}
	}
}
