/*
 * Reads an approval result into a FriendList by marking the matching friend as approved.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.ApproveFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
    /// <summary>
    /// Decorator to read ApproveFriendshipResult instance.
    /// </summary>
    public class ApproveFriendshipDsr : DataSourceReaderWrapper
    {
        public ApproveFriendshipDsr(IDataSourceReader childReader) : base(childReader, typeof(ApproveFriendshipResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var friendList = data as FriendList;
            var result = source as ApproveFriendshipResult;

            if (friendList != null && result != null)
            {
                var friend = friendList.GetFriend(result.FriendId);
                if (friend != null)
                {
                    // Goes through the State setter, so FriendList lowers CountRequest if the
                    // friend was waiting and raises OnChangedFriendState; an unknown id or wrong
                    // data types change nothing.
                    friend.State = FriendState.approved;
                }
            }
        }
    }
}
