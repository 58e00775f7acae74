/*
 * InviteFriendSyncRequest is the abstract base for invite-sync calls. All of them post to
 * "/api/v1/matcher/inviteSync", and each subclass supplies its own response type.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public abstract class InviteFriendSyncRequest : RequestBase
    {
        public InviteFriendSyncRequest(Type typeResponse):
            base("/api/v1/matcher/inviteSync", typeResponse)
        {
        }
    }
}
