/*
 * Exposes rating queries to callers. GetRating asks the RatingDAO for the given period and raises
 * OnRating with the filled RatingData when the reply succeeds. If the DAO skips the query or the
 * reply fails, no event is raised.
 */
using System;
using com.VelteRel.Rating.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Rating
{
    public class Rating : ModelBase
    {
        public event System.Action<RatingData> OnRating
        {
            add { _onRating += value; }
            remove { _onRating -= value; }
        }
        private Action<RatingData> _onRating;

        public Rating(IWebController webController) : base(new RatingDAO(webController))
        {
        }
        
        protected new RatingDAO Dao
        {
            get
            {
                return (RatingDAO) base.Dao;
            }
        }

        public void GetRating(Period period)
        {
            Dao.SendGetRatingQuery(period, data =>
            {
                if (_onRating != null)
                {
                    _onRating(data);
                }
            });
        }
    }
}
