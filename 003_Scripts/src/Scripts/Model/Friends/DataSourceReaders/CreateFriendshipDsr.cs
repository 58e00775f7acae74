/*
 * Turns a friendship creation result into a new pending Friend and hands it to the callback; the
 * data passed in is checked for null but never changed.
 */
using System;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.CreateFriendship;

namespace com.VelteRel.Friends.DataSourceReaders
{
    /// <summary>
    /// Reader to read CreateFriendshipResult instance.
    /// </summary>
    public class CreateFriendshipDsr : IDataSourceReader
    {
        public Type TypeOfDataSourse { get; private set; }

        public CreateFriendshipDsr()
        {
			TypeOfDataSourse = typeof(CreateFriendshipResult);
        }

        public void Read<T>(IData data, T source, DataSourceReaderCallback callback = null) where T : IDataSource
        {
            // The generic type must be exactly CreateFriendshipResult: calling Read<IDataSource>
            // with such a result is silently ignored.
            if (data != null && source != null && typeof(T) == TypeOfDataSourse)
            {
                var result = source as CreateFriendshipResult;

                if (result != null)
                {
                    var friend = new Friend(result.FriendId, result.FriendName);
					friend.State = FriendState.pending;
                    if (callback != null)
                    {
                        // Without a callback the new friend is discarded.
                        callback(friend);
                    }
                }
            }
        }
    }
}
