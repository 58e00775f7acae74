/*
 * Payload of the friendship list reply: the key friends holds an array of FriendDataTmp entries.
 * Each entry gives a player's id, nickname and FriendState. It also records whether the player is
 * online and whether they are in a battle, the last read from the JSON key battle.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.GetFriendshipList
{
    internal class GetFriendshipListResult : IDataSource
    {
        [JsonName(Name = "friends")]
        public FriendDataTmp[] Friends;
    }

    internal class FriendDataTmp
    {
        [JsonName(Name = "id")]
        public string Id;
        [JsonName(Name = "nickname")]
        public string Nickname;
        [JsonName(Name = "state")]
        public com.VelteRel.Friends.Data.FriendState State {
            get;
            set;
        }
        [JsonName(Name = "online")]
        public bool Online;
        [JsonName(Name = "battle")]
        public bool InBattle;
    }
}
