/*
 * BattleResultDsr copies a GetBattleResult into MatchingData. It is registered for the
 * GetBattleResult type and wraps a child reader. The status is always stored. The battle result is
 * copied only when the status is exactly "ok".
 */
using com.VelteRel.Matching.Web.GetBattleResult;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Matching.DataSourceReader
{
    public class BattleResultDsr : DataSourceReaderWrapper
    {
        public BattleResultDsr(IDataSourceReader childReader)
            : base(childReader, typeof(GetBattleResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var md = data as MatchingData;
            var ms = source as GetBattleResult;

            // If data is not MatchingData, or source is not GetBattleResult, nothing is written.
            if (md != null && ms != null)
            {
                md.StatusSearchBattleResult = ms.Status;
                // For any other status, such as "pending", only StatusSearchBattleResult changes,
                // and the BattleResult from before stays.
                if (md.StatusSearchBattleResult == "ok")
                {
                    md.BattleResult = ms.BattleResult;
                }
            }
        }
    }   
}
