/*
 * Reads a rejection result into a FriendList by removing the friend with that id.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.ApproveFriendship;
using com.VelteRel.Friends.Web.RejectFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
    /// <summary>
    /// Decorator to read RejectFriendshipResult instance.
    /// </summary>
    public class RejectFriendshipDsr : DataSourceReaderWrapper
    {
        public RejectFriendshipDsr(IDataSourceReader childReader) : base(childReader, typeof(RejectFriendshipResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var friendList = data as FriendList;
            var result = source as RejectFriendshipResult;

            if (friendList != null && result != null)
            {
                // Remove returns null for an unknown id and raises no event, so listeners do not
                // learn of the removal; a waiting friend lowers CountRequest.
                friendList.Remove(result.FriendId);
            }
        }
    }
}
