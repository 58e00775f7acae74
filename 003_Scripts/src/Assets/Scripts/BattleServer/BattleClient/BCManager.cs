using com.VelteRel.Net;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer
{
    /// <summary>
    /// Менеджер BattleClient
    /// </summary>
    public static class BCManager
    {
        /// <summary>
        /// Id баттла, к которому нужно приконнектиться.
        /// </summary>
        [NotNull]
        private static string _battleId;
        
        [NotNull]
        private static string _host;
        private static int _port;
        
        /// <summary>
        /// Инициализировать клиента
        /// </summary>
        public static void Init([NotNull]string battleId, [NotNull]string host, int port)
        {
            _battleId = battleId;
            _host = host;
            _port = port;
        }
        
        /// <summary>
        /// Приконнектиться к баттл серверу
        /// </summary>
        public static void Connect()
        {
            NetClient.Connect(_host, _port, string.Empty);
        }

        /// <summary>
        /// Id баттла, инфом о котором будем оперировать
        /// </summary>
        [NotNull]
        public static string BattleId
        {
            get { return _battleId; }
        }
    }
}
