/*
 * Game data wrapper plus a PresynchProcessIsFinished flag, false until set.
 */
using com.VelteRel.BattleServer.Model.Data;

public class NetSynchStateData : GameDataWrapper
{
    public bool PresynchProcessIsFinished;

    public NetSynchStateData(IGameData gameData) : base(gameData)
    {
    }
}
