/*
 * Wire types for accepting a duel. The request selects the acceptDuel method, the params add the
 * duel id to the identity, and the result carries the duel id and a server message that DuelsDAO
 * passes to its readers.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.ApproveDuel
{
    class ApproveDuelRequest : DuelRequest
    {
        public ApproveDuelRequest() : base(typeof(ApproveDuelResponse))
        {
            Method = "acceptDuel";
        }
    }

    class ApproveDuelRequestParams : DuelRequestParams
    {
        [JsonName(Name = "duelId")]
        public string DuelId;
    }

    class ApproveDuelResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ApproveDuelResult Result;
    }
    
    class ApproveDuelResult : IDataSource
    {
        [JsonName(Name = "duelId")]
        public string DuelId;

        [JsonName(Name = "message")]
        public string Message;
    }
}
