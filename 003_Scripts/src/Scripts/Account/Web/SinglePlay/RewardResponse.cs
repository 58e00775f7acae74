/*
 * Shape of the single-play reward response; its JSON "result" maps to GetRewardResult, an
 * IDataSource with no fields.
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.SinglePlay
{
    internal class GetRewardResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetRewardResult Result;
    }

    internal class GetRewardResult : IDataSource
    {
    }
}
