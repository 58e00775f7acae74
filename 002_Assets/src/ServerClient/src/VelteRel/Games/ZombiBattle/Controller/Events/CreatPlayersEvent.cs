/*
 * Event data carrying the Zombi array for the players to create; the constructor stores the array
 * reference it is given, not a copy.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events
{
    using Net.Parse;
    using BattleServer.Events;
    using Model;
    using BattleServer.Model.Events;

    public class CreatPlayersEvent : IGameEvent, IParserData
    {
        public Zombi[] Zombis;

        public CreatPlayersEvent() {}
        public CreatPlayersEvent(Zombi[] zombis)
        {
            Zombis = zombis;            
        }
    }
}
