/*
 * Tells the matcher service that this battle server is up. It passes the battle id, host, port and
 * map from the server-info chain through a Matching client built on UnityWebController, then
 * finishes right after the call.
 */
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.Matching;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.ServerLifecicleSteps
{
    public class ReportServerStartedStep : BSBaseLifecycleStep
    {
        public override void Start()
        {
            var infoBase = (BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();
            var infoMap = (BSMapInfo)BSManager.ServerInfo.GetInfo<BSMapInfo>();

            var matching = new Matching(UnityWebController.WebController);
            matching.ServerStarted(infoBase.BattleId, infoBase.Host, infoBase.Port, infoMap.Map);

            OnFinished();
        }

        public override string StepId
        {
            get { return "ReportServerStarted"; }
        }
    }
}
