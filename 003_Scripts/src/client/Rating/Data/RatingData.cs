/*
 * Holds a fetched rating: the current user's entry, the public list and the period it covers, all
 * replaced by GetRatingDsr on each read.
 */
using System.Collections.Generic;
using com.VelteRel.Friends.Data;


namespace com.VelteRel.Rating.Data
{
    public class RatingData : IData
    {
        public RatingElementData CurrentUserRating;
        public List<RatingElementData> PublicRatingList { get; set; }
        public Period Period;

        public RatingData()
        {
            PublicRatingList = new List<RatingElementData>();
        }

		/// <summary>
		/// The copy shares the list and the current-user object, but the reader assigns new ones,
		/// so an earlier copy keeps the old values.
		/// </summary>
		public RatingData ShallowCopy()
		{
			return (RatingData) this.MemberwiseClone();
		}
    }
}
