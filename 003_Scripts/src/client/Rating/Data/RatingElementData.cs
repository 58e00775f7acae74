/*
 * One row of a rating: user id and name, friend state, win count and place. The constructor sets
 * only the id and the name.
 */
using com.VelteRel.Friends.Data;

namespace com.VelteRel.Rating.Data
{
    public class RatingElementData : IData
    {
        public string UserName;
        public string UserId;
        public FriendState FriendState;
        public int WinCount;
        public int Place;

        public RatingElementData(string userId, string userName)
        {
            UserId = userId;
            UserName = userName;
        }
    }
}
