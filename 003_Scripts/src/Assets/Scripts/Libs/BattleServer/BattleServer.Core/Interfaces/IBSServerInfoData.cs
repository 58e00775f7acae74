/*
 * Contract for chained server-info nodes; GetInfo<T> takes a type constrained to this interface.
 */
namespace com.VelteRel.BattleServer.Data.ServerInfo
{
	public interface IBSServerInfoData
	{
		IBSServerInfoData GetInfo<T>() where T : IBSServerInfoData;
	}
}
