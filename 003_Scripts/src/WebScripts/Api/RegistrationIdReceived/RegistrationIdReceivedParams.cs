/*
 * Parameters sent when registering an application id: the caller's identity and the application id
 * itself.
 */
using com.VelteRel.Web;

using Pathfinding.Serialization.JsonFx;

using System;


namespace com.VelteRel.Account.Web.RegistrationIdReceived
{
    class RegistrationIdReceivedParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;

        [JsonName(Name = "applicationId")]
        public string ApplicationId;
    }
}
