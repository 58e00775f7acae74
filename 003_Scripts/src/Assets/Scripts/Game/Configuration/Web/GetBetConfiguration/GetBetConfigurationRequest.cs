/*
 * Asks "/api/v1/bets" for the bet configuration. The reply is read as GetBetConfigurationResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Configuration.Web.GetBetConfiguration
{
    internal class GetBetConfigurationRequest : RequestBase
    {
        public GetBetConfigurationRequest() : base("/api/v1/bets", typeof(GetBetConfigurationResponse))
        {
            Method = "getBetConfiguration";
        }
    }
}
