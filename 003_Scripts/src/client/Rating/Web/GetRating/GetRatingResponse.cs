/*
 * Reply of getRating, whose result key holds the RatingResults.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class GetRatingResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RatingResults Result;
    }
}
