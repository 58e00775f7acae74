/*
 * Wire types for marking a duel loss as read. The request names readDuelLoss and sends the duel
 * id, and the result type declares no fields, so nothing from the reply's result is mapped.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.ReadDuelLoss
{
    class ReadDuelLossRequest : DuelRequest
    {
        public ReadDuelLossRequest() : base(typeof(ReadDuelLossResponse))
        {
            Method = "readDuelLoss";
        }
    }

    class ReadDuelLossRequestParams : DuelRequestParams
    {
        [JsonName(Name = "duelId")]
        public string DuelId;
    }

    class ReadDuelLossResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ReadDuelLossResult Result;
    }

    class ReadDuelLossResult : IDataSource
    {
    }
}
