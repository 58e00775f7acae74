/*
 * InvateFriendResultDsr stores the invite code from an InviteFriendResult in MatchingData.Code. It
 * is registered for that type and wraps a child reader.
 */
using com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend;
using com.VelteRel.Debug;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Matching.DataSourceReader
{
    public class InvateFriendResultDsr : DataSourceReaderWrapper
    {
        public InvateFriendResultDsr(IDataSourceReader childReader)
            : base(childReader, typeof(InviteFriendResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var md = data as MatchingData;
            var ms = source as InviteFriendResult;

            // The log runs before the type check, so if a cast failed the message shows that value
            // as empty.
            DebugManager.Log("InvateFriendResultDsr md = " + md + " ms = " + ms);

            if (md != null && ms != null)
            {
                md.Code = ms.Code;
            }
        }
    }
}
