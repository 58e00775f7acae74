/*
 * Reader for a cancelled friendship. When the target data is a FriendList and the source is a
 * CancelFriendshipResult, it removes the result's friend id from the list and passes Remove's
 * return value to the callback.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.CancelFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
    public class CancelFriendshipDsr : DataSourceReaderWrapper
    {
        public CancelFriendshipDsr(IDataSourceReader childReader) : base(childReader, typeof(CancelFriendshipResult))
        {
            
        }

		/// <summary>
		/// Removal happens inside the callback argument, so when no callback is given the list
		/// stays unchanged.
		/// </summary>
		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
            var response = source as CancelFriendshipResult;
			var friendList = data as FriendList;

			if (friendList != null && response != null && callback != null)
			{
                callback(friendList.Remove(response.FriendId));
            }
		}
    }
}
