/*
 * MatchingResultDsr turns a MatchingResult into MatchingData. It is built on DataSourceReaderCore
 * with no child reader. It parses the status string into MatchingStatus, and then copies only the
 * fields that belong to that status.
 */
using System;
using com.VelteRel.Matching.Web.EnterMatching;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Matching.DataSourceReader
{
    public class MatchingResultDsr : DataSourceReaderCore
    {
        public MatchingResultDsr()
            : base(typeof(MatchingResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var md = data as MatchingData;
            var ms = source as MatchingResult;

            if (md != null && ms != null)
            {
                // Enum.Parse is case-sensitive here. The string must match a MatchingStatus member
                // name exactly, or it throws an ArgumentException.
                md.Status = (MatchingStatus)Enum.Parse(typeof(MatchingStatus), ms.Status);

                // получения инфы о подключении
                if (md.Status == MatchingStatus.started)
                {
                    // BattleId is set after the assignment, on the object that ConnectionInfo now
                    // holds.
                    md.ConnectionInfo = ms.ConnectionData;
                    md.ConnectionInfo.BattleId = ms.BattleId;
                }

                // For "matching" only the code is copied. Any other status changes nothing but
                // Status.
                if (md.Status == MatchingStatus.matching)
                {
                    md.Code = ms.Code;
                }
            }
        }
    }
}
