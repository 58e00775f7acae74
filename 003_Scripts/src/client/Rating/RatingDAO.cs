/*
 * Sends one getRating request at a time and, on success, reads the reply into its RatingData
 * through GetRatingDsr before passing that same RatingData object to the callback. The requested
 * period is remembered while the request is in flight and written into the result before reading,
 * so RatingData.Period equals the period that was asked for.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Rating.DataSourceReaders;
using com.VelteRel.Rating.Data;
using com.VelteRel.Rating.Web.GetRating;
using com.VelteRel.Web;

namespace com.VelteRel.Rating
{
    public class RatingDAO : DAOBase
    {
        private RequestBase _request;
        private Action<RatingData> _callback;
        private Period _period;

        public RatingDAO(IWebController webController) : base(new RatingData(), webController, new GetRatingDsr())
        {
        }
        
        internal new RatingData Data
        {
            get
            {
                return (RatingData) base.Data;
            }
        }

        public void SendGetRatingQuery(Period period, Action<RatingData> callback)
        {
            // The query is skipped, with no callback, when IDENTITY is null or empty or when a
            // request is already pending.
            if (!string.IsNullOrEmpty(IDENTITY) && _request == null)
            {
                _period = period;
                _request = new GetRatingRequest()
                {
                    Parameters = new GetRatingRequestParams()
                    {
                        Identity = IDENTITY,
                        Period = period
                    }
                };
                _callback = callback;

                SendRequest(_request, OnGetRatingHandler);
            }
        }

        private void OnGetRatingHandler()
        {
            DebugManager.Log("OnGetRatingHandler _request = " + _request);
            bool ok = _request.Response.Ok;
            if (ok)
            {
                ((GetRatingResponse) _request.Response).Result.Period = _period;
				
                // The remembered period was copied into the result just above, so the reader sets
                // it on RatingData.
                Read<RatingResults>(((GetRatingResponse) _request.Response).Result);
                if (_callback != null)
                {
                    // The callback receives the shared Data instance, whose fields the next
                    // successful read overwrites in place.
                    _callback(Data);
                }
            }

            // Cleared after success and failure alike, which lets the next query go out.
            _request = null;
        }
    }
}
