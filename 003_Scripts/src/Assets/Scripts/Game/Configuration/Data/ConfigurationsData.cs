/*
 * ConfigurationsData gathers the configuration the game loads: the bet lists, the duel period, the
 * games and the exchange rate. Its setters are internal, so only code in this assembly fills it.
 * Until then the properties stay null, and PeriodForDuels stays 0.
 */
namespace com.VelteRel.Configuration.Data
{
    public class ConfigurationsData : IData
    {
        public ConfigurationsData()
        {
        }

        public BetList Bets { get; internal set; }

        public BetForDuelsList BetsForDuels { get; internal set; }

        public int PeriodForDuels { get; internal set; }

        public GameDataConfiguration[] GameList { get; internal set; }

        public ExchangeRate ExchangeRate { get; internal set; }
    }
}
