/*
 * Event data carrying a new timeout value as a float; the empty constructor leaves it at 0.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events
{
    using Net.Parse;
    using BattleServer.Events;
    using BattleServer.Model.Events;

    public class ChangedTimeOutEvent : IGameEvent, IParserData
    {
        public float TimeOut;

        public ChangedTimeOutEvent() { }
        public ChangedTimeOutEvent(float timeOut)
        {
            TimeOut = timeOut;
        }
    }
}
