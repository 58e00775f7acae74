/*
 * Maps the bet-configuration reply's "result" object to a GetBetConfigurationResult.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Web.GetBetConfiguration
{
    internal class GetBetConfigurationResponse : com.VelteRel.Web.ResponseBase
    {
        [JsonName(Name = "result")]
        public GetBetConfigurationResult Result;
    }
}
