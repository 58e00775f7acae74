/*
 * Validator contract with overloads for string and integer argument values.
 */
using com.VelteRel.BattleServer.Data.ServerInfo;

namespace com.VelteRel.BattleServer.CommandLineArguments
{
	public interface IBSArgumentValidator
	{
		void Validate(string value);
		void Validate(int value);
	}
}
