/*
 * Maps the main-menu reply. The "result" object becomes a MainMenuResult, and MainMenuDsr reads
 * that into MatchingData.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.MainMenu
{
    internal class MainMenuResponse : com.VelteRel.Web.ResponseBase
    {
        [JsonName(Name = "result")]
        public MainMenuResult Result;
    }

    internal class MainMenuResult : IDataSource
    {
        /// <summary>
        /// The countdown stays a string, as it comes in the reply, and MainMenuDsr does not parse
        /// it.
        /// </summary>
        [JsonName(Name = "nextDuelStartsIn")]
        public string NextDuelStartsIn;
    }
}
