/*
 * Wire types for sendDuelRequest, which proposes a duel tied to a bet id and a scheduled time. The
 * params default to an empty time and a bet id of -1 until set, and DuelsDAO sets both. The result
 * returns a duel id, a friend name and a message.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.SendDuel
{
    class SendDuelRequest : DuelRequest
    {
        public SendDuelRequest() : base(typeof(SendDuelResponse))
        {
            Method = "sendDuelRequest";
        }
    }

    class SendDuelRequestParams : DuelRequestParams
    {
        [JsonName(Name = "scheduledAt")]
        public string ScheduledAt = string.Empty;

        [JsonName(Name = "betId")]
        public int BetId = -1;
    }

    class SendDuelResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public SendDuelResult Result;
    }
    
    class SendDuelResult : IDataSource
    {
        [JsonName(Name = "duelId")]
        public string DuelId;

        [JsonName(Name = "friendName")]
        public string FriendName;

        [JsonName(Name = "message")]
        public string Message;
    }
}
