/*
 * Parameters for entering matching: besides the inherited identity they send a code, a bet id with
 * its value, and a game id. BetValue is an int, so it goes out as a JSON number.
 */
using Pathfinding.Serialization;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    public class EnterMatchingRequestParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "code")]
        public string Code;

        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "betValue")]
        public int BetValue;

        [JsonName(Name = "gameId")]
        public string GameId;
    }
}
