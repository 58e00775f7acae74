/*
 * Marker interface for battle server model events; it has no members.
 */
namespace com.VelteRel.BattleServer.Model.Events
{
    public interface IGameEvent
    {
    }
}
