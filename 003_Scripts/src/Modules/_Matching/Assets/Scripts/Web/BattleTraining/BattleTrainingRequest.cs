/*
 * Builds the "battleTraining" call on the "/api/v1/internal" endpoint string, with
 * BattleTrainingResponse as its response type.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleTraining
{
    public class BattleTrainingRequest : RequestBase
    {
        public BattleTrainingRequest()
            : base("/api/v1/internal", typeof(BattleTrainingResponse))
        {
            Method = "battleTraining";
        }
    }
}
