/*
 * Defines the getFriendshipList call against the friends endpoint, expecting a
 * GetFriendshipListResponse from the GetFriendshipList namespace.
 */
namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class GetFriendshipListRequest : FriendRequest
    {
        public GetFriendshipListRequest() : base(typeof(GetFriendshipList.GetFriendshipListResponse))
        {
            this.Method = "getFriendshipList";
        }
    }
}
