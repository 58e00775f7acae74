/*
 * MatchingData is the state that the matching readers write into. It holds the invite code, the
 * status, connection info, the battle result, bidding state and the next-duel countdown. Each
 * reader sets only its own properties and leaves the rest unchanged.
 */
namespace com.VelteRel.Matching.Data
{
    public class MatchingData : IData
    {
        public MatchingData()
        {
            // BiddingState is created here because BidResultDsr writes into its members without
            // checking for null.
            this.BiddingState = new BiddingState();
        }

        /// <summary>
        /// Code has a public setter, unlike the other properties. Both InvateFriendResultDsr and
        /// MatchingResultDsr write it.
        /// </summary>
        public string Code { get; set; }

        public MatchingStatus Status { get; internal set; }

        public ConnectionData ConnectionInfo { get; internal set; }

        public BattleResultData BattleResult { get; internal set; }

        public BiddingState BiddingState { get; internal set; }

        public string NextDuelStartsIn { get; internal set; }

        /// <summary>
        /// This holds the raw status string from the battle-result call. BattleResultDsr checks it
        /// against "ok".
        /// </summary>
        internal string StatusSearchBattleResult { get; set; }
    }
}
