/*
 * Holds a teleport array; unlike the other events, it implements neither event interface.
 */
namespace com.VelteRel.Games.ZombiBattle.Controller.Events {
	using Net.Parse;
	using BattleServer.Events;
	using Model;

    public class SendTeleportListEvent {
        public Teleport[] Teleports;
	}
}
