/*
 * Arena state held as IData, made of bets, myArenaId and ArenaNode lists. Bet is the JSON shape of
 * one bet, with id, value and currency.
 */
using com.VelteRel.Web;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
    public class ArenaData : IData
    {
        public ArenaData()
        {
        }
        public Bet[] bets { get; set; }

        public int myArenaId;

        public ArenaNode[] lists;
    }
    #region Bet
    
    public class Bet
    {
        [JsonName(Name = "id")] public int id;
        [JsonName(Name = "value")] public int value;
        [JsonName(Name = "currency")] public string currency = string.Empty;
     
    }

    #endregion
}
