/*
 * Represents one server notification as deserialized by JsonFx. A single flat class holds the
 * fields of every notification kind, each mapped to its JSON key by JsonName, and Type tells which
 * kind it is. Fields whose keys are absent from the JSON keep their defaults, such as null
 * strings, zero numbers and false.
 */
using System;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Debug;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.InviteFriendSync;

namespace com.VelteRel.Notification.Web
{
    public class WebNotificationEvent : IEvent, IData
    {
        [JsonName(Name = "num")]
        public int Number;

        [JsonName(Name = "type")]
        public NotificationType Type;

        /// <summary>
        /// fromId names the sender of friend notifications, while the separate key from fills
        /// InviteToBattleFriendId for a battle invite.
        /// </summary>
        [JsonName(Name = "fromId")]
        public string FromId;

        [JsonName(Name = "fromNick")]
        public string FromNickname;

        [JsonName(Name = "id")]
        public string Id;
        
        // Friend battle 

        [JsonName(Name = "status")]
        public FriendBattleResultStatus StatusOfBattle;
        
        [JsonName(Name = "from")]
        public String InviteToBattleFriendId;

        [JsonName(Name = "code")]
        public String CodeOfInviteToBattle;
        
        /// <summary>
        /// Deserialized into the BiddingData type from the matching code.
        /// </summary>
        [JsonName(Name = "state")]
        public BiddingData State;
 
        [JsonName(Name = "duelId")]
        public String DuelId;
        
        /// <summary>
        /// TimeLeft, ScheduledAt and StartsIn are kept as the raw strings from the JSON and are not
        /// parsed into numbers or dates.
        /// </summary>
        [JsonName(Name = "timeLeft")]
        public string TimeLeft;

        [JsonName(Name = "betId")] 
        public string BetId;
        
        [JsonName(Name = "result")]
        public bool Result;

        [JsonName(Name = "message")]
        public string Message;

        [JsonName(Name = "battleId")]
        public string BattleId;

        [JsonName(Name = "connData")]
        public ConnectionData ConnectionData;
        
        [JsonName(Name = "winnerValue")]
		public int WinnerValue;

        [JsonName(Name = "cancel")]
        public bool Cancel;

        [JsonName(Name = "scheduledAt")]
        public string ScheduledAt;
        
        [JsonName(Name = "startsIn")]
        public string StartsIn;

        [JsonName(Name = "arenaId")]
        public int ArenaId;

        [JsonName(Name = "weaponGroupId")]
        public int WeaponGroupID;
    }
}
