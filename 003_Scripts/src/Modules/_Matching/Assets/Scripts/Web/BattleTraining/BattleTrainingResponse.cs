/*
 * Empty reply type for the battle training call; it adds nothing to ResponseBase.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleTraining
{
    public class BattleTrainingResponse : ResponseBase
    {
    }
}
