/*
 * Decorates another server-info node with an HP value taken from an integer argument; HP reads 100
 * when that argument is null.
 */
namespace com.VelteRel.BattleServer.Data.ServerInfo
{
	using CommandLineArguments;

	public class BSHealthInfo : BSServerInfoWrapper
	{
		private BSIntArgument _hpValue;
		public BSHealthInfo(BSIntArgument hpValue, IBSServerInfoData child) : base(child)
		{
			_hpValue = hpValue;
		}
		public int HP
		{
			get
			{
				if (_hpValue == null)
					return 100;
				return _hpValue.Value;
			}
		}
	}
}
