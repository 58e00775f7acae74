using com.VelteRel.BattleServer.CommandLineArguments;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    /// <summary>
    /// Базовая информация о партии и сервере
    /// </summary>
    public class BSBaseServerInfo : IBSServerInfoData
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
        /// Количество учасников матча
        /// </summary>
        [NotNull]
        private BSIntArgument _numberOfParticipants;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSBaseServerInfo(BSStringArgument battleId,
            BSStringArgument host, BSIntArgument port,
            BSIntArgument numberOfParticipants)
        {
            _battleId = battleId;
            _host = host;
            _port = port;
            _numberOfParticipants = numberOfParticipants;
        }

        /// <summary>
        /// Метод поиска своего типа в иерархии подкласов
        /// </summary>
        public IBSServerInfoData GetInfo<T>() where T : IBSServerInfoData
        {
            return this is T ? this : null;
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
        /// Количество участников
        /// </summary>
        public int NumberOfParticipants
        {
            get { return _numberOfParticipants.Value; }
        }
    }

    /// <summary>
    /// Информация о логах
    /// </summary>
    public class BSLogInfo : BSServerInfoWrapper
    {
        /// <summary>
        /// Имя файла с логами
        /// </summary>
        [NotNull]
        private BSStringArgument _logFileName;

        /// <summary>
        /// Путь к файлу с логами
        /// </summary>
        [NotNull]
        private BSStringArgument _logPath;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSLogInfo(BSStringArgument logFileName, BSStringArgument logPath,
            IBSServerInfoData child) : base(child)
        {
            _logFileName = logFileName;
            _logPath = logPath;
        }

        /// <summary>
        /// Имя файла с логами
        /// </summary>
        [NotNull]
        public string FileName
        {
            get { return _logFileName.Value; }
        }

        /// <summary>
        /// Путь к файлу с логами
        /// </summary>
        [NotNull]
        public string Path
        {
            get { return _logPath.Value; }
        }
    }

    /// <summary>
    /// Описание матчера
    /// </summary>
    public class BSMatchreInfo : BSServerInfoWrapper
    {
        /// <summary>
        /// Ссылка на матчер
        /// </summary>
        [NotNull]
        private BSStringArgument _matcherUri;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSMatchreInfo([NotNull] BSStringArgument matcherUri, IBSServerInfoData child) : base(child)
        {
            _matcherUri = matcherUri;
        }

        /// <summary>
        /// Ссылка на матчер
        /// </summary>
        [NotNull]
        public string MatcherUri
        {
            get { return _matcherUri.Value; }
        }
    }

    /// <summary>
    /// Обертка информации о сервере
    /// </summary>
    public class BSServerInfoWrapper : IBSServerInfoData
    {
        private readonly IBSServerInfoData _child;

        public BSServerInfoWrapper(IBSServerInfoData child)
        {
            _child = child;
        }

        /// <summary>
        /// Метод поиска своего типа в иерархии сабкласов
        /// </summary>
        public IBSServerInfoData GetInfo<T>() where T : IBSServerInfoData
        {
            return this is T ? this : _child.GetInfo<T>();
        }
    }

    /// <summary>
    /// Информации о времени жизни сервера
    /// </summary>
    public class BSServerTimeLifeInfo : BSServerInfoWrapper
    {
        /// <summary>
        /// Максимальное время жизни сервера
        /// </summary>
        [NotNull]
        private BSIntArgument _serverTimeLife;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSServerTimeLifeInfo(BSIntArgument serverTimeLife, IBSServerInfoData child) : base(child)
        {
            _serverTimeLife = serverTimeLife;
        }

        /// <summary>
        /// Время жизни сервера
        /// </summary>
        public int ServerTimeLife
        {
            get { return _serverTimeLife.Value; }
        }
    }

    /// <summary>
    /// Описание карты
    /// </summary>
    public class BSMapInfo : BSServerInfoWrapper
    {
        /// <summary>
        /// Карта
        /// </summary>
        [NotNull]
        private BSStringArgument _map;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSMapInfo(BSStringArgument map, IBSServerInfoData child) : base(child)
        {
            _map = map;
        }

        /// <summary>
        /// Карта
        /// </summary>
        [NotNull]
        public string Map
        {
            get { return _map.Value; }
        }
    }
}
