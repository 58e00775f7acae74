/*
 * Defines the createFriendship call against the friends endpoint, with CreateFriendshipResponse as
 * the expected reply type.
 */
namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class CreateFriendshipRequest : FriendRequest
    {
        public CreateFriendshipRequest() : base(typeof(CreateFriendshipResponse))
        {
            this.Method = "createFriendship";
        }
    }
}
