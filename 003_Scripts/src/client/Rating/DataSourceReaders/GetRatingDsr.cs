/*
 * Converts a RatingResults reply into the RatingData model, replacing the period, the current
 * user's entry and the whole public list on each read. If either argument is not of the expected
 * type, the data is left unchanged.
 */
using com.VelteRel.Rating.Data;
using System.Collections.Generic;
using com.VelteRel.Rating.Web.GetRating;

namespace com.VelteRel.Rating.DataSourceReaders
{
    public class GetRatingDsr : DataSourceReaderCore
    {
        public GetRatingDsr() : base(typeof(RatingResults))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
			RatingData ratingData = data as RatingData;
            RatingResults ratingResults = source as RatingResults;
            if (ratingData == null || ratingResults == null) {
                return;
            }

			ratingData.Period = ratingResults.Period;
			// The current user's row uses the placeholder id and name "CURRENT", and its place
			// comes from the server, unlike the places of the public rows.
			ratingData.CurrentUserRating = new RatingElementData("CURRENT", "CURRENT");
			ratingData.CurrentUserRating.WinCount = ratingResults.PrivateRatingData.WinCount;
            ratingData.CurrentUserRating.Place = ratingResults.PrivateRatingData.Place;
            
			// A fresh list is assigned rather than clearing the old one, so shallow copies made
			// earlier keep their previous rows.
			ratingData.PublicRatingList = new List<RatingElementData>();
			for (int i = 0; i < ratingResults.PublicRatingData.Length; i++) {
				PublicRatingData webPublicRating = ratingResults.PublicRatingData[i];
				RatingElementData ratingElement = new RatingElementData(webPublicRating.UserId, webPublicRating.UserName);

				ratingData.PublicRatingList.Add(ratingElement);

				ratingElement.FriendState = webPublicRating.FriendStatus;
				ratingElement.WinCount = webPublicRating.WinCount;
				// Place is the 1-based position in the server's array, so the third entry gets
				// Place 3 whatever its win count.
				ratingElement.Place = i+1;
			}
        }
    }
}
