/*
 * Reply type for battleFinished, adding no fields beyond those of ResponseBase.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleFinished
{
    public class BattleFinishedResponse : ResponseBase
    {
    }
}
