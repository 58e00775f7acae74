/*
 * Wire shapes of a getRating result: the public rating array, the caller's own win count and
 * place, and the period, with each field mapped to its JSON key.
 */
using com.VelteRel.Friends.Data;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class RatingResults : IDataSource
    {
        [JsonName(Name = "publicRating")]
        public PublicRatingData[] PublicRatingData;

        [JsonName(Name = "privateRating")]
        public PrivateRatingData PrivateRatingData;

        [JsonName(Name = "period")]
        public Period Period;
    }

    internal class PublicRatingData : IDataSource
    {
        [JsonName(Name = "userId")]
        public string UserId = string.Empty;

        [JsonName(Name = "userName")]
        public string UserName = string.Empty;

        [JsonName(Name = "friendStatus")]
        public FriendState FriendStatus;

        [JsonName(Name = "winCount")]
        public int WinCount;
    }

    internal class PrivateRatingData : IDataSource
    {
        [JsonName(Name = "winCount")]
        public int WinCount;

        [JsonName(Name = "place")]
        public int Place;
    }
}
