/*
 * Applies a currency exchange result to the account: the server's Silver and Gold overwrite Coins
 * and Real. Nothing changes unless data is an AccountData and source is an ExchangeResult.
 */
namespace com.VelteRel.Account.DataSourceReaders
{
using JetBrains.Annotations;

using Web.Exchange;
using com.VelteRel.Account.Data;

/// <summary>
/// Exchange data source reader.
/// </summary>
public class ExchangeDsr : DataSourceReaderWrapper
{

    public ExchangeDsr([NotNull] IDataSourceReader childReader)
        : base(childReader, typeof(ExchangeResult)) {}

    protected override void ReadCore<T>([NotNull] IData data,
                                        [NotNull] T source,
                                        DataSourceReaderCallback callback = null)
    {
        var accountData = data as AccountData;
        var results = source as ExchangeResult;
        if (results != null && accountData != null)
        {
            // These assignments overwrite rather than add. For example, Silver 900 sets Coins to
            // 900 whatever it held before.
            accountData.Coins = results.Silver;
            accountData.Real = results.Gold;
        }
    }
}
}
