/*
 * Reader for a removed friendship. It removes the result's friend id from the FriendList it is
 * given, and leaves everything unchanged when the data or the source is of another type.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.RemoveFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
    public class RemoveFriendshipDsr : DataSourceReaderWrapper
    {
        public RemoveFriendshipDsr(IDataSourceReader childReader) : base(childReader, typeof(RemoveFriendshipResult))
        {
            
        }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var friendList = data as FriendList;
            var response = source as RemoveFriendshipResult;

			// Unlike the cancel reader, removal here does not depend on a callback being supplied.
			if (friendList != null && response != null)
			{
                friendList.Remove(response.FriendId);
            }
		}
    }
}
