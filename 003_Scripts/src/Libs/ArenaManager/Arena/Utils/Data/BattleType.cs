/*
 * Battle kinds; none is the default value zero.
 */
namespace com.VelteRel
{
	public enum BattleType
	{
		none,
		friendly,
		random
	}
}
