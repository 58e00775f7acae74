/*
 * Response with no fields beyond those of the base response.
 */
namespace com.VelteRel.Account.Web.RegistrationIdReceived
{
    class RegistrationIdReceivedResponse : VelteRel.Web.ResponseBase
    {
    }
}
