/*
 * Points UnityWebController at the matcher URI from server info, then finishes immediately;
 * ReportServerStartedStep depends on that base URL.
 */
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.Extrapolator;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.ServerLifecicleSteps
{
    public class InitWebControllerStep : BSBaseLifecycleStep
    {
        public override void Start()
        {
            var infoMatcher = (BSMatchreInfo)BSManager.ServerInfo.GetInfo<BSMatchreInfo>();
            UnityWebController.SetBaseUrl(infoMatcher.MatcherUri);
            
            OnFinished();
        }

        public override string StepId
        {
            get { return "InitWebControllerStep"; }
        }
    }
}
