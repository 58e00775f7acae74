/*
 * Carries the parameters sent when a battle ends: a battle id and a nested result block. That
 * block names the winner and loser, a draw flag, the battle type and the bet id with its integer
 * value. The class also inherits the identity field from ClientMatchingRequestParams.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.BattleFinished
{
    public class BattleFinishedRequestParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "battleId")]
        public string BattleId;

        [JsonName(Name = "result")]
        public BattleFinishedResults Results;
    }

    public class BattleFinishedResults
    {
        [JsonName(Name = "battleId")]
        public string BattleId;

        /// <summary>
        /// Written under the snake_case key battle_type, while the keys around it are camelCase.
        /// </summary>
        [JsonName(Name = "battle_type")]
        public BattleType BattleType;

        [JsonName(Name = "winnerId")]
        public string WinnerId;

        [JsonName(Name = "loserId")]
        public string LoserId;

        [JsonName(Name = "draw")]
        public bool IsDraw;

        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "betValue")]
        public int BetValue;
    }
}
