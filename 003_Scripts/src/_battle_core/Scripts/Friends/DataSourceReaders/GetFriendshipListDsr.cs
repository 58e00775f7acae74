/*
 * Syncs a FriendList with the server's friend list: first removes local friends the server no
 * longer lists, then adds new ones and updates every listed friend's state and availability.
 */
using com.VelteRel.Debug;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.GetFriendshipList;

namespace com.VelteRel.Friends.DataSourceReaders
{
    /// <summary>
    /// Decorator to read GetFriendshipListResult instance.
    /// </summary>
    public class GetFriendshipListDsr : DataSourceReaderWrapper
    {
        public GetFriendshipListDsr(IDataSourceReader childReader) : base(childReader, typeof(GetFriendshipListResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var friendList = data as FriendList;
            var result = source as GetFriendshipListResult;

            // A null friend array leaves the list untouched.
            if (friendList != null && result != null && result.Friends != null)
            {
                DebugManager.Log("sl.Friends.Length = " + result.Friends.Length);
                for (int i = 0; i < friendList.Count; i++)
                {
                    var friendInfo = friendList[i];
                    var finded = false;
                    for (int j = 0; j < result.Friends.Length; j++)
                    {
                        if (result.Friends[j].Id == friendInfo.Id)
                        {
                            finded = true;
                            break;
                        }
                    }
                    if (!finded)
                    {
                        friendList.Remove(friendInfo.Id);
                        // Remove shifts later items down, so the scan restarts at index 0 after
                        // the loop's increment; with local A, B, C and server A, C, B is removed
                        // and A and C are checked again.
                        i = -1;
                    }
                }

                for (int i = 0; i < result.Friends.Length; i++)
                {
                    Friend friend;
                    if (!friendList.Has(result.Friends[i].Id))
                    {
                        friend = new Friend(result.Friends[i].Id, result.Friends[i].Nickname);
                        // Added before its state is set, so a change into waiting goes through
                        // FriendList's handler and is counted, and OnChangedFriendState fires;
                        // OnAddedFriend sees the friend with its default state.
                        friendList.Add(friend);
                    }
                    else
                    {
                        friend = friendList.GetFriend(result.Friends[i].Id);
                    }
                    friend.State = result.Friends[i].State;
                    // InBattle takes precedence over the online flag.
                    if (result.Friends[i].InBattle)
                    {
                        friend.AvailabilityStatus = FriendAvailabilityStatus.InBattle;
                    }
                    else
                    {
                        friend.AvailabilityStatus = result.Friends[i].Online ? FriendAvailabilityStatus.Online : FriendAvailabilityStatus.Offline;    
                    }
                }

                // An empty server list also resets CountRequest and replaces the list.
                if (result.Friends.Length == 0)
                {
                    friendList.RemoveAll();
                }
            }
        }
    }
}
