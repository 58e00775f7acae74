/*
 * Base parameters for matcher calls, carrying the caller's identity under the JSON key identity;
 * subclasses add call-specific fields.
 */
using Pathfinding.Serialization;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web
{
    public class ClientMatchingRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
