/*
 * Reader that copies the duel bets and the duel period from a server result into
 * ConfigurationsData, wrapping the next reader in the chain.
 */
using com.VelteRel.Configuration.Web.GetBetForDuelsConfiguration;
using com.VelteRel.Configuration.Data;

namespace com.VelteRel.Configuration.DataSourceReaders
{
	public class DuelSettingsConfigurationDsr : DataSourceReaderWrapper
	{
		public DuelSettingsConfigurationDsr(IDataSourceReader sourceReader) 
			: base(sourceReader, typeof(GetBetForDuelsConfigurationResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var configurations = data as ConfigurationsData;

			var settings = source as GetBetForDuelsConfigurationResult;

			// Both the bet list and the period are written together, or neither is written when
			// either type does not match.
			if(configurations != null && settings != null)
			{
				configurations.BetsForDuels = new BetForDuelsList(settings.BetsForDuels);
				configurations.PeriodForDuels = settings.Period;
			}
		}
	}
}
