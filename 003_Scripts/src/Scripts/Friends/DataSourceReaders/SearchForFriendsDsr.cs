/*
 * Reader for a friend search. It builds a Friend from the result's id and name and passes it to
 * the callback, without touching the target data. Nothing happens when there is no callback or the
 * source is of another type.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.SearchForFriends;

namespace com.VelteRel.Friends.DataSourceReaders
{
    public class SearchForFriendsDsr : DataSourceReaderWrapper
    {
        public SearchForFriendsDsr(IDataSourceReader childReader) : base(childReader, typeof(SearchForFriendsResult))
        {
            
        }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
            var response = source as SearchForFriendsResult;

			if (response != null && callback != null)
			{
                var friend = new Friend(response.FriendId, response.Username);
                callback(friend);
            }
		}
    }
}
