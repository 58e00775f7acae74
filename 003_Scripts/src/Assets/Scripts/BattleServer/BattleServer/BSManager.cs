using System;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.Net;
using com.VelteRel.Debug;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer
{
    /// <summary>
    /// Менеджер отвечающий за инициализацию и запуск сервера.
    /// </summary>
    public static class BSManager
    {
        /// <summary>
        /// Описание сервера
        /// </summary>
        [CanBeNull]
        private static IBSServerInfoData _serverInfoData;
        
        /// <summary>
        /// Жизненный цикл сервера
        /// </summary>
        [CanBeNull]
        private static BSLifecycle _lifecycle;
        
        /// <summary>
        /// Признак того, что сервер запущен
        /// </summary>
        private static bool _isStarted;

        /// <summary>
        /// Иницилизировать сервер
        /// </summary>
        public static void Init(int numberOfParticipants)
        {
        }
        
        /// <summary>
        /// Установить описание сервера
        /// </summary>
        public static void SetServerInfoData([NotNull]IBSServerInfoData infoData)
        {
            _serverInfoData = infoData;
        }

        /// <summary>
        /// Установить жизненный цикл сервера
        /// </summary>
        public static void SetLifecicleSteps([NotNull]IBSLifecycleStep[] steps)
        {
            if (_lifecycle == null)
            {
                _lifecycle = new BSLifecycle(steps);
            }
        }
        
        
        /// <summary>
        /// Запустить сервер
        /// </summary>
        public static void Start()
        {
            if (_isStarted == false)
            {
                if (_serverInfoData == null)
                {
                    throw new Exception("Server info data is not set");
                }                
                
                if(_lifecycle == null)
                {
                    throw new Exception("Server life cycle is not set");
                }
                _isStarted = true;
                _lifecycle.Start();
            }
        }

        /// <summary>
        /// Описание сервера
        /// </summary>
        [CanBeNull]
        public static IBSServerInfoData ServerInfo
        {
            get { return _serverInfoData; }
        }
    }
}
