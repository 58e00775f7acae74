/*
 * Event with no fields: its type alone carries the whole message.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events
{
    using BattleServer.Events;
    using BattleServer.Model.Events;
    using Net.Parse;

    public class PresynchProcessIsFinishedEvent : IGameEvent, IParserData
    {
        
    }
}
