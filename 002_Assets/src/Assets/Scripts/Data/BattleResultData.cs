/*
 * Holds the result of a battle: the winner ID, the loser ID and a draw flag. The report steps read
 * it from game data.
 */
using com.VelteRel.BattleServer.Model.Data;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Data
{
    public class BattleResultData : GameDataWrapper
    {
        public string WinnerID;
        public string LoserID;
        public bool IsDraw;

        public BattleResultData(IGameData gameData) : base(gameData)
        {
        }
    }
}
