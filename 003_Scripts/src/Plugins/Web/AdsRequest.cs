/*
 * Configures a request for the ad-check endpoint, expecting an AdsResponse reply.
 */
using JsonFx.Json;


namespace com.VelteRel.Web
{
    class AdsRequest : RequestBase
    {
        public AdsRequest() : base("/api/v1/ad_check", typeof(AdsResponse))
        {
            Method = "checkTapjoy";
        }
    }
}
