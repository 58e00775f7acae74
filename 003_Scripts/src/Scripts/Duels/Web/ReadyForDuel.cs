/*
 * Wire types for the readyForDuel call. The params send the duel id and the ready flag, and the
 * result maps the reply's accept key to a bool that DuelsDAO passes to its readers.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.ReadyForDuel
{
    class ReadyForDuelRequest : DuelRequest
    {
        public ReadyForDuelRequest() : base(typeof(ReadyForDuelResponse))
        {
            Method = "readyForDuel";
        }
    }

    class ReadyForDuelRequestParams : DuelRequestParams
    {
        [JsonName(Name = "duelId")]
        public string DuelId;

        [JsonName(Name = "ready")]
        public bool Ready;
    }

    class ReadyForDuelResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ReadyForDuelResult Result;
    }
    
    class ReadyForDuelResult : IDataSource
    {
        [JsonName(Name = "accept")]
        public bool accept;
    }
}
