using com.VelteRel.BattleServer.CommandLineArguments;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.Data
{
    /// <summary>
    /// Базовое описание сервера
    /// </summary>
    public class BSServerInfoData
    {
        /// <summary>
        /// Идентификатор батла
        /// </summary>
        [NotNull]
        private BSStringArgument _battleId;

        /// <summary>
        /// Хост
        /// </summary>
        [NotNull]
        private BSStringArgument _host;

        /// <summary>
        /// Порт
        /// </summary>
        [NotNull]
        private BSIntArgument _port;

        /// <summary>
        /// Ссылка на матчер
        /// </summary>
        [NotNull]
        private BSStringArgument _matcherUri;

        /// <summary>
        /// Максимальное время жизни сервера
        /// </summary>
        [NotNull]
        private BSIntArgument _serverTimeLife;

        /// <summary>
        /// Количество учасников матча
        /// </summary>
        [NotNull]
        private BSIntArgument _numberOfParticipants;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSServerInfoData(BSStringArgument battleId,
            BSStringArgument host, BSIntArgument port,
            BSStringArgument matcherUri,
            BSIntArgument numberOfParticipants,
            BSIntArgument serverTimeLife,
            BSStringArgument logFileName,
            BSStringArgument logPath)
        {
            _battleId = battleId;
            _host = host;
            _port = port;
            _matcherUri = matcherUri;
            _serverTimeLife = serverTimeLife;
            _numberOfParticipants = numberOfParticipants;
        }

        /// <summary>
        /// Ид битвы
        /// </summary>
        [NotNull]
        public string BattleId
        {
            get { return _battleId.Value; }
        }

        /// <summary>
        /// Хост
        /// </summary>
        [NotNull]
        public string Host
        {
            get { return _host.Value; }
        }

        /// <summary>
        /// Порт
        /// </summary>
        public int Port
        {
            get { return _port.Value; }
        }

        /// <summary>
        /// uri матчера
        /// </summary>
        [NotNull]
        public string MatcherUri
        {
            get { return _matcherUri.Value; }
        }

        /// <summary>
        /// Время жизни сервера
        /// </summary>
        public int ServerTimeLife
        {
            get { return _serverTimeLife.Value; }
        }

        /// <summary>
        /// Количество участников
        /// </summary>
        public int NumberOfParticipants
        {
            get { return _numberOfParticipants.Value; }
        }
    }
}
