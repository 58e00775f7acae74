/*
 * Game modes; Test is the default value zero.
 */
namespace com.VelteRel
{
	public enum GameMode
	{
		Test,
		Single,
		Multiplayer,
		Tutorial,
		PveStory,
		AsynchronPvP
	}
}
