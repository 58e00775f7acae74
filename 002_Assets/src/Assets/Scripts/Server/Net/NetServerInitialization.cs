/*
 * Boots a dedicated battle server process. In Awake it installs a TCP network core, marks the
 * process as server, hooks network events and describes each command-line argument with a
 * validator message and a default. The arguments are wrapped into a layered server-info chain
 * registered with BSManager. The same argument objects go to a parse step, followed by steps that
 * set up logging, the web controller and the server, report it to the matcher, load the map and
 * arm the shutdown timer. Start then runs that lifecycle, and Update feeds frame time to the
 * shutdown step.
 */
using System;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Net;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Handlers;
using Assets.VelteRel.ZombiBattle.Scripts.Server.ServerLifecicleSteps;
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using com.VelteRel.Games.ZombiBattle.Controller;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.Net
{
    public class NetServerInitialization : MonoBehaviour
    {
        #region Constants
        /// <summary>
        /// Default participant count used when the argument is absent.
        /// </summary>
        private const int NUMBER_OF_PARTICIPANTS = 2;

        /// <summary>
        /// Each prefix includes the trailing "=", so a command-line item looks like --port=27003.
        /// </summary>
        public const string ARG_BATTLE_ID = "--battleId=";
        public const string ARG_PORT = "--port=";
        public const string ARG_HOST = "--host=";
        public const string ARG_MATCHER_URI = "--matcherUri=";
        public const string ARG_BS_TIME_LIFE = "--lifetime=";
        public const string ARG_NUMBER_OF_PARTICIPANTS = "--numberOfParticipants=";
        public const string ARG_LOG_FOLDER = "--logFolder=";
        public const string ARG_LOG_FILE_NAME = "--logName=";
        public const string ARG_MAP = "--map=";
        public const string ARG_BET_ID = "--betId=";
        public const string ARG_BET_VALUE = "--betValue=";

        public const string ARG_PARTICIPANT_1 = "--participant1=";
        public const string ARG_PARTICIPANT_2 = "--participant2=";
        
        public const string ARG_CODE = "--code=";
        public const string ARG_HEALTH = "--hp=";
        #endregion

        #region Private fields
        private DisconnectServerStep _disconnectServerStep;
        #endregion
        
        #region Properties
        /// <summary>
        /// Static and false until a server instance runs Awake. IsClient is its negation, so a
        /// process where this Awake never ran counts as a client.
        /// </summary>
        public static bool IsServer { get; private set; }
        public static bool IsClient { get { return !IsServer; } }

        /// <summary>
        /// Outermost layer of the info chain built in Awake; the steps fetch a specific layer by
        /// type with GetInfo.
        /// </summary>
        public IBSServerInfoData ServerInfo { get; private set; }

        /// <summary>
        /// Set in Awake to the instance that woke last.
        /// </summary>
        public static NetServerInitialization I { get; private set; }
        #endregion
        
        #region Init
        void Awake()
        {
            I = this;
            // The core is installed before the event handlers below are attached.
            NetServer.SetCore(new TcpNetServer());
            Application.targetFrameRate = 30;
            
            IsServer = true;

            // The battle id is pulled out by hand here because the debugger is created with it,
            // before the parse step runs from Start. Contains matches the prefix anywhere in an
            // item. Split('=') keeps only the text between the first and second '='. If no item
            // matches, the id stays empty.
            var args = Environment.GetCommandLineArgs();
            var battleId = string.Empty;

            foreach (var argument in args)
            {
                if (!argument.Contains(ARG_BATTLE_ID)) continue;

                var parts= argument.Split('=');;
                battleId = parts[1];
                break;
            }

            DebugManager.SetDebuger(new UDebuger(battleId));

            NetServer.Disconnected += OnDesconnectedHandler;
            NetServer.PlayerConnected += OnPlayerConnectedHandler;
            NetServer.PlayerDisconnected += OnPlayerDisconnectedHandler;

            // Each argument pairs a command-line name with a validator message and a default
            // value, for example port 27003, lifetime 400, map "map30".
            var argBattleId = new BSStringArgument(ARG_BATTLE_ID, 
                new BSArgumentValidatorDefault("Battle id is not set."), "test offline");
            var argHost = new BSStringArgument(ARG_HOST, 
                new BSArgumentValidatorDefault("Host is not set."), "http://127.0.0.1/");

            var argPort = new BSIntArgument(ARG_PORT, 
                new BSArgumentValidatorDefault("Port {0} is invalid."), 27003);
            var argMatcherUri = new BSStringArgument(ARG_MATCHER_URI, 
                new BSArgumentValidatorDefault("Matcher uri is not set."), "http://127.0.0.1/");

            var argBSLifetime = new BSIntArgument(ARG_BS_TIME_LIFE, 
                new BSArgumentValidatorDefault("Server time life {0} is invalid."), 400);

            var argConnections = new BSIntArgument(ARG_NUMBER_OF_PARTICIPANTS, 
                new BSArgumentValidatorDefault("Number of participants {0} is invalid."), NUMBER_OF_PARTICIPANTS);

            var argLogFolder = new BSStringArgument(ARG_LOG_FOLDER, 
                new BSArgumentValidatorDefault("Log folder is not set"), "/");
            var argLogFileName = new BSStringArgument(ARG_LOG_FILE_NAME, 
                new BSArgumentValidatorDefault("Log file name is not set"), "BSLog");

            var argMap = new BSStringArgument(ARG_MAP, 
                new BSArgumentValidatorDefault("Map name is not set"), "map30");

            //bet info
            var argBetId = new BSStringArgument(ARG_BET_ID, 
                new BSArgumentValidatorDefault("Bet id is not set"), "0");
            var argBetValue = new BSIntArgument(ARG_BET_VALUE, 
                new BSArgumentValidatorDefault("Bet value is not set"), 10);

            //participants info
            var argParticipant1 = new BSStringArgument(ARG_PARTICIPANT_1, 
                new BSArgumentValidatorDefault("Participant1 is not set"), 
                                                   "{\"id\":\"ac6786693ad008394f599720a0631574\",\"data\":{\"nickname\":\"user9\",\"gameId\":\"2\"}}");

            var argParticipant2 = new BSStringArgument(ARG_PARTICIPANT_2, 
                new BSArgumentValidatorDefault("Participant2 is not set"), 
                                                   "{\"id\":\"d8fc69b269f41fe3b77c2f34c5e8a162\",\"data\":{\"nickname\":\"user7\",\"gameId\":\"2\"}}");
            
            // Health and code have no validator (null); their defaults are 100 and an empty
            // string.
            var argHealth = new BSIntArgument(ARG_HEALTH, null, 100);
            var argCode = new BSStringArgument(ARG_CODE, null, string.Empty);

            // Each wrapper takes the previous info as its inner object, building a chain with
            // BSCodeInfo outermost. Steps pick a layer by type, for example BSServerTimeLifeInfo
            // in DisconnectServerStep and BSMapInfo in StartGameStep.
            ServerInfo = new BSBaseServerInfo(argBattleId, argHost, argPort, argConnections);
            ServerInfo = new BSMatchreInfo(argMatcherUri, ServerInfo);
            ServerInfo = new BSServerTimeLifeInfo(argBSLifetime, ServerInfo);

            ServerInfo = new BSLogInfo(argLogFileName, argLogFolder, ServerInfo);
            ServerInfo = new BSMapInfo(argMap, ServerInfo);
            ServerInfo = new BSHealthInfo(argHealth, ServerInfo);
            ServerInfo = new BSBetInfo(argBetId, argBetValue, ServerInfo);
            ServerInfo = new BSParticipantInfo(argParticipant1, argParticipant2, ServerInfo);
            ServerInfo = new BSCodeInfo(argCode, ServerInfo);

            // Registered before Start runs the lifecycle, since every step reads
            // BSManager.ServerInfo.
            BSManager.SetServerInfoData(ServerInfo);

            // All fifteen arguments are listed here, the same instances placed in the info chain
            // above. An argument left out of this array is never handed to the reader.
            var parseArgument = new BSParseArgumentsStep(new BSBaseArgument[] 
                            { argBattleId, argHost, argPort, argMatcherUri, argBSLifetime, argConnections, argLogFolder, argLogFileName, argMap,
                                argBetId, argBetValue, argParticipant1, argParticipant2, argHealth, argCode }, 
                            new BSReaderCommandLineArgumentsDefault());

            var serverInitStep = new BSInitializeServerStep();

            var reportServerStartedStep = new ReportServerStartedStep();
            // Kept in a field so Update can drive its timer every frame.
            _disconnectServerStep = new DisconnectServerStep();

            var initWebControllerStep = new InitWebControllerStep();
            var initLogStep = new BSInitLogStep();

            // Built without a game controller, so its Start only loads the map.
            var gameStartStep = new StartGameStep();
            // Parsing is listed before every step that reads ServerInfo. InitWebControllerStep
            // sets the base URL before ReportServerStartedStep calls the matcher, and the shutdown
            // timer is armed last.
            BSManager.SetLifecicleSteps(new IBSLifecycleStep[] 
                { parseArgument, initLogStep, initWebControllerStep, serverInitStep, 
                    reportServerStartedStep, gameStartStep, _disconnectServerStep });
        }

        /// <summary>
        /// Gives each NetSynchObject in the scene that has a non-empty Id a NetworkView with state
        /// sync off and a newly allocated view ID. It then sends the id pair to other peers with a
        /// buffered RPC, so peers that connect later receive it as well.
        /// </summary>
        public void SendIDs()
        {
            var allLevelObjects = FindObjectsOfType<NetSynchObject>();
            foreach (var o in allLevelObjects)
            {
                if(o.Id == string.Empty) continue;

                var nview = o.gameObject.AddComponent<NetworkView>();

                nview.stateSynchronization = NetworkStateSynchronization.Off;
                nview.observed = o.transform;
                nview.viewID = Network.AllocateViewID();
                networkView.RPC("SetNetworkId", RPCMode.OthersBuffered, o.Id, nview.viewID);
            }
        }

        /// <summary>
        /// Target named by the RPC in SendIDs; the [RPC] attribute lets legacy Unity networking
        /// invoke it remotely.
        /// </summary>
        [RPC]
        public void SetNetworkId(string objId, NetworkViewID viewId)
        {
        }

        #endregion
        
        #region NetworkHandlers
        private void OnDesconnectedHandler()
        {
            Debug.Log("OnDesconnectedHandler");
        }

        private void OnPlayerConnectedHandler(INetworkPlayer networkPlayer)
        {

        }

        private void OnPlayerDisconnectedHandler(INetworkPlayer networkPlayer)
        {
            Debug.Log(string.Format("OnPlayerDisconnectedHandler {0} player guid = {1}",NetServer.Connections, networkPlayer.GUID));
        }
        
        #endregion

        #region Unity methods

        /// <summary>
        /// Unity runs Start after Awake, so the arguments, info chain and steps are all in place
        /// when BSManager starts the lifecycle.
        /// </summary>
        void Start()
        {
            BSManager.Start();
        }

        void Update()
        {
            // Passes this frame's elapsed seconds to the shutdown timer.
            if (_disconnectServerStep != null) _disconnectServerStep.UpdateTime(Time.deltaTime);
        }

        #endregion
    }
}
