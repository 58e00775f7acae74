/*
 * Holds two flags for a battle: whether it has started and whether it has finished.
 */
using com.VelteRel.BattleServer.Model.Data;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Data
{
    public class BattleStateData : GameDataWrapper
    {
        public bool IsStarted;
        public bool IsFinished;

        public BattleStateData(IGameData gameData) : base(gameData)
        {
        }
    }
}
