/*
 * Wire types for fetching duels. The request class sits in the SendDuel namespace and names its
 * response through the GetDuelList namespace, where the response, its result and the per-duel
 * record are declared. The result holds two arrays of the same record type, under duels and
 * hasDuelRequest. Each record maps JSON keys to fields, including duelId to Id and userName to
 * Nickname.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.Web.SendDuel
{
    class GetDuelListRequest : DuelRequest
    {
        public GetDuelListRequest() : base(typeof(GetDuelList.GetDuelListResponse))
        {
            Method = "getDuelList";
        }
    }

    class GetDuelListRequestParams : DuelRequestParams
    {
        [JsonName(Name = "page")]
        public int Page { get; set; }
    }
}

namespace com.VelteRel.Duels.Web.GetDuelList
{
    class GetDuelListResponse : com.VelteRel.Web.ResponseBase
    {
        [JsonName(Name = "result")]
        public GetDuelListResult Result;
    }

    class GetDuelListResult : IDataSource
    {
        [JsonName(Name = "duels")]
        public DuelDataTmp[] Duels;

        [JsonName(Name = "hasDuelRequest")]
        public DuelDataTmp[] HasDuelRequest;
    }

    class DuelDataTmp
    {
        [JsonName(Name = "duelId")]
        public string Id;

        [JsonName(Name = "userId")]
        public string UserId;

        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "userName")]
        public string Nickname;

        [JsonName(Name = "state")]
        public DuelState State { get; set; }

        [JsonName(Name = "scheduledAt")]
        public string ScheduledAt;

        [JsonName(Name = "validTill")]
        public string ValidTill;
    }
}
