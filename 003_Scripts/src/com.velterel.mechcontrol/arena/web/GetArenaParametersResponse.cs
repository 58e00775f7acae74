/*
 * Response to getParameters; its JSON "result" holds a BetList, an IDataSource whose "bets" array
 * uses the Bet shape.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;
using JetBrains.Annotations;

namespace com.VelteRel.Arena
{
    internal class GetArenaParametersResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public BetList Result;
    }

    internal class BetList : IDataSource
    {
        [JsonName(Name = "bets")]
        public Bet[] bets;
    }
}
