/*
 * Arena "getParameters" call on the same endpoint as create, answered with
 * GetArenaParametersResponse.
 */
using com.VelteRel.Web;
using JetBrains.Annotations;

namespace com.VelteRel.Arena
{
    internal class GetArenaParametersRequest : RequestBase
    {
        public GetArenaParametersRequest()
                : base("/api/v1/arena", typeof(GetArenaParametersResponse))
        {
            Method = "getParameters";
        }
    }
}
