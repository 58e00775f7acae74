/*
 * Decorates another server info object with a code string, taken from its command-line argument
 * object whenever Code is read.
 */
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
	// Server info wrapper
	public class BSCodeInfo : BSServerInfoWrapper
	{
		private BSStringArgument _code;

		public BSCodeInfo(BSStringArgument code, IBSServerInfoData child) : base(child)
		{
			_code = code;
		}

		public string Code
		{
			get
			{
				return _code.Value;
			}
		}
	}
}
