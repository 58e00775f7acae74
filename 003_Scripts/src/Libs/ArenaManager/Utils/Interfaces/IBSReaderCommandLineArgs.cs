/*
 * Reads a set of parsed command-line argument objects in one call.
 */
using com.VelteRel.BattleServer.CommandLineArguments;

namespace com.VelteRel.BattleServer
{
	public interface IBSReaderCommandLineArgs
	{
		void Read(BSBaseArgument[] arguments);
	}
}
