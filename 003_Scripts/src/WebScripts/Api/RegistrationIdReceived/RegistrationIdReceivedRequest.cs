/*
 * Request for the registerApplicationId method at the internal endpoint, whose response is a
 * RegistrationIdReceivedResponse.
 */
using com.VelteRel.Web;

using Pathfinding.Serialization.JsonFx;


namespace com.VelteRel.Account.Web.RegistrationIdReceived
{
    class RegistrationIdReceivedRequest : RequestBase
    {
        public RegistrationIdReceivedRequest ()
            : base ("/api/v1/internal", typeof (RegistrationIdReceivedResponse))
        {
            Method = "registerApplicationId";
        }
    }
}
