/*
 * Wire types for cancelling a duel. The request selects the cancelDuel method, the params add the
 * duel id to the identity, and the result returns the duel id and a server message for DuelsDAO's
 * readers.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.CancelDuel
{
    class CancelDuelRequest : DuelRequest
    {
        public CancelDuelRequest() : base(typeof(CancelDuelResponse))
        {
            Method = "cancelDuel";
        }
    }

    class CancelDuelRequestParams : DuelRequestParams
    {
        [JsonName(Name = "duelId")]
        public string DuelId;
    }

    class CancelDuelResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public CancelDuelResult Result;
    }
    
    class CancelDuelResult : IDataSource
    {
        [JsonName(Name = "duelId")]
        public string DuelId;

        [JsonName(Name = "message")]
        public string Message;
    }
}
