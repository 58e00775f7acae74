/*
 * Event data for damage to a player; Value is 1 unless the two-argument constructor sets it, so a
 * bare DamageEvent(id) means one point.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events
{
	using Net.Parse;
	using BattleServer.Events;
    using BattleServer.Model.Events;

    public class DamageEvent : IGameEvent, IParserData
    {
        public string PlayerId;
        public int Value = 1;

        public DamageEvent()
        {}

        public DamageEvent(string playerId)
        {
            PlayerId = playerId;
            Value = 1;
        }

        public DamageEvent(string playerId, int value)
        {
            PlayerId = playerId;
            Value = value;
        }
    }
}
