/*
 * BidResultDsr copies the four bidding values from a BiddingResult's State into
 * MatchingData.BiddingState. It is registered for the BiddingResult type and wraps a child reader.
 */
using com.VelteRel.Matching.Web.InviteFriendSync;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Matching.DataSourceReader
{
    public class BidResultDsr : DataSourceReaderWrapper
    {
        public BidResultDsr(IDataSourceReader childReader)
            : base(childReader, typeof(BiddingResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var md = data as MatchingData;
            var ms = source as BiddingResult;

            if (md != null && ms != null)
            {
                // The values are written into the BiddingState object that already exists, not a
                // new one. Anything holding a reference to that object sees the update.
                md.BiddingState.Bid = ms.State.Bid;
                md.BiddingState.Bidding = ms.State.Bidding;
                md.BiddingState.Ready = ms.State.Ready;
                md.BiddingState.OppReady = ms.State.OppReady;
                
            }
        }
    }
}
