/*
 * Two-valued busy flag; Free is the default value zero.
 */
namespace com.VelteRel
{
	public enum GameState
	{
		Free,
		Busy
	}
}
