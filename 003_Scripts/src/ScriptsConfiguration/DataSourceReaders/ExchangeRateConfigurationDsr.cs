/*
 * Outermost reader of the configuration chain, which wraps a received rate in a new ExchangeRate
 * and stores it on ConfigurationsData.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Configuration.Web.GetExchangeRate;

namespace com.VelteRel.Configuration.DataSourceReaders
{
	public class ExchangeRateConfigurationDsr : DataSourceReaderWrapper
	{
		public ExchangeRateConfigurationDsr(IDataSourceReader sourceReader)
			: base(sourceReader, typeof(ExchangeRateResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var configurations = data as ConfigurationsData;

			var exchangeRate = source as ExchangeRateResult;

			// Each successful read replaces the previous ExchangeRate object with a new one.
			if (configurations != null && exchangeRate != null)
			{
				configurations.ExchangeRate = new ExchangeRate(exchangeRate.Rate);
			}
		}
	}
}
