using com.VelteRel.Configuration.Data;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Web.GetBetConfiguration
{
    /// <summary>
    /// Результат запроса конфигурации ставок
    /// </summary>
    internal class GetBetConfigurationResult : IDataSource
    {
        /// <summary>
        /// Ставки
        /// </summary>
        [JsonName(Name = "bets")]
        public Bet[] Bets;

        /// <summary>
        /// Конструктор
        /// </summary>
        public GetBetConfigurationResult()
        {
        }
    }
}
