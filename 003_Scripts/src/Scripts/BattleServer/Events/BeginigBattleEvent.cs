/*
 * Game event with no data that marks the start of a battle.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Events
{
	public class BeginigBattleEvent : IGameEvent, IParserData
	{
		public BeginigBattleEvent()
		{
		}

	}
}
