/*
 * Decorates another server info object with a bet id and bet value, read from the argument objects
 * on every property access rather than copied at construction.
 */
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
	// Server info wrapper
	public class BSBetInfo : BSServerInfoWrapper
	{
		private BSStringArgument _betId;
		private BSIntArgument _betValue;

		public BSBetInfo(BSStringArgument betId, BSIntArgument betValue, IBSServerInfoData child) : base(child)
		{
			_betId = betId;
			_betValue = betValue;
		}

		public string BetId
		{
			get
			{
				return _betId.Value;
			}
		}

		public int BetValue
		{
			get
			{
				return _betValue.Value;
			}
		}
	}
}
