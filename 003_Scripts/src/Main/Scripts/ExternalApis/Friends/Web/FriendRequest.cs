/*
 * Base for friends calls: each subclass supplies its reply type, and the base passes it to
 * RequestBase with the fixed target /api/v1/friends.
 */
using System;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web
{
    internal class FriendRequest : RequestBase
    {
        public FriendRequest(Type typeResponse) : base("/api/v1/friends", typeResponse)
        {

        }
    }
}
