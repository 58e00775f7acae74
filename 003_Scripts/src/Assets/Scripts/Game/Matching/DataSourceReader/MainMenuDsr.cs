/*
 * MainMenuDsr copies the next-duel countdown from a MainMenuResult into MatchingData. The value
 * stays a string, as it came.
 */
using com.VelteRel.Web;
using com.VelteRel.Matching.Web.MainMenu;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Matching.DataSourceReader
{
    public class MainMenuDsr : DataSourceReaderWrapper
    {
        public MainMenuDsr(IDataSourceReader childReader)
            : base(childReader, typeof(MainMenuResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var md = data as MatchingData;
            var ms = source as MainMenuResult;

            if (md != null && ms != null)
            {
                md.NextDuelStartsIn = ms.NextDuelStartsIn;
            }
        }
    }
}
