/*
 * A parseable player record whose only own member is its string ID.
 */
using com.VelteRel.Net.Parse;

namespace com.VelteRel.BattleServer.Model.Data
{
	public interface IPlayer : IParserData
	{		
		string ID{ get; }
		
	}
}
