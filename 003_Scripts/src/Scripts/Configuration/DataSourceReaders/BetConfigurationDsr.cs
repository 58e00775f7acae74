/*
 * Innermost reader of the configuration chain, which turns a bet configuration result into a new
 * BetList on ConfigurationsData.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Configuration.Web.GetBetConfiguration;

namespace com.VelteRel.Configuration.DataSourceReaders
{
    public class BetConfigurationDsr : DataSourceReaderCore
    {
        public BetConfigurationDsr() : base(typeof(GetBetConfigurationResult))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var configurations = data as ConfigurationsData;

            var bets = source as GetBetConfigurationResult;

            // If the target is not ConfigurationsData or the source is a different result type,
            // the data is left unchanged.
            if(configurations != null && bets != null)
            {
                configurations.Bets = new BetList(bets.Bets);
            }
        }
    }
}
