/*
 * getRating call on the ratings path; its reply is parsed as GetRatingResponse.
 */
namespace com.VelteRel.Rating.Web.GetRating
{
    internal class GetRatingRequest : RatingRequest
    {
        public GetRatingRequest() : base(typeof(GetRatingResponse))
        {
            Method = "getRating";
        }
    }
}
