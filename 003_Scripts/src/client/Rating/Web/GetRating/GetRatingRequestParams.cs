/*
 * Parameters of getRating: the requested period and the identity, which JsonFx serializes under
 * the keys period and identity.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Rating.Web.GetRating;
using com.VelteRel.Web;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class GetRatingRequestParams : RequestParamsBase
    {
        public GetRatingRequestParams() {}

        [JsonName(Name = "period")]
        public Period Period;

        [JsonName(Name = "identity")]
        public string Identity;
    }
}
