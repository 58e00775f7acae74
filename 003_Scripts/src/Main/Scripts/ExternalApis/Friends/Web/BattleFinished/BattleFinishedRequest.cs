/*
 * Defines the battleFinished call: its constructor fixes the method name and ties the call to
 * BattleFinishedResponse for the reply.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.BattleFinished
{
    public class BattleFinishedRequest : ServerMatchingRequest
    {
        public BattleFinishedRequest() : base(typeof(BattleFinishedResponse))
        {
            this.Method = "battleFinished";
        }
    }
}
