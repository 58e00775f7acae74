/*
 * Game-data node contract; GetData<T> takes a type constrained to this interface.
 */
namespace com.VelteRel.BattleServer.Model.Data
{
	public interface IGameData
	{
		IGameData GetData<T>() where T : IGameData;
	}
}
