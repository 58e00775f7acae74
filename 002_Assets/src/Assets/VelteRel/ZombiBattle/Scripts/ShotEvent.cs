/*
 * Event data for one player's shot, carrying its force and angle; the empty constructor leaves the
 * fields at their defaults to be filled later.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events {
    
    using Net.Parse;
    using BattleServer.Events;
    using BattleServer.Model.Events;

    public class ShotEvent : IGameEvent, IParserData
    {
        public string PlayerId;
        public float Force;
        public float Angle;

        public ShotEvent(){}

        public ShotEvent(string playerId, float force, float angle)
        {
            PlayerId = playerId;
            Force = force;
            Angle = angle;
        }
    }
}
