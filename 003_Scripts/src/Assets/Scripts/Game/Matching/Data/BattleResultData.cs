/*
 * BattleResultData holds the outcome of one battle: the award, the winner and the loser, whether
 * it was a draw, and each side's bet amount and currency. GetBattleResult carries it, and
 * BattleResultDsr copies it into MatchingData when the status is "ok".
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Data
{
    public class BattleResultData
    {
        [JsonName(Name = "award")]
        public float Award;

        [JsonName(Name = "awardType")]
        public CurrencyType AwardType;

        [JsonName(Name = "winnersStatus")]
        public bool WinnersStatus;

        [JsonName(Name = "winnerName")]
        public string WinnerName;

        [JsonName(Name = "loserName")]
        public string LoserName;

        [JsonName(Name = "winnerId")]
        public string WinnerId;

        [JsonName(Name = "loserId")]
        public string LoserId;

        [JsonName(Name = "draw")]
        public bool IsDraw;

        [JsonName(Name = "winnerBetMoneyType")]
        public CurrencyType WinnerBetMoneyType;

        [JsonName(Name = "winnerBetAmount")]
        public float WinnerBetAmount;

        [JsonName(Name = "loserBetMoneyType")]
        public CurrencyType LoserBetMoneyType;

        [JsonName(Name = "loserBetAmount")]
        public float LoserBetAmount;

        /// <summary>
        /// These four counters have no JsonName, so no key renaming applies to them, unlike the
        /// fields above.
        /// </summary>
        public int AimCount;
        public int HpResult;
        public int WpnRound;
        public int StarsCount;
    }
}
