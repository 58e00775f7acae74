/*
 * Event data for a player's aim, carrying force and angle; the constructor's angle argument is
 * stored in the field named Angel.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events
{
    using Net.Parse;
    using BattleServer.Events;
    using BattleServer.Model.Events;

    public class AimEvent : IGameEvent, IParserData
    {
        public string PlayerId;
        public float Force;
        public float Angel;

        public AimEvent() {}
        public AimEvent(string playerId, float force, float angle)
        {
            PlayerId = playerId;
            Force = force;
            Angel = angle;
        }
    }
}
