/*
 * Sets up a Parser with the given serializer and a fixed list of the battle's event types.
 */
using System;

namespace com.VelteRel.Games.ZombiBattle.Controller {
    using Events;
	using Net.Parse;
	using Serializer;
	using BattleServer.Events;

    public class ZBGameParser : Parser {
		
		/// <summary>
		/// Only the types in this array are handed to the base Parser; SendTeleportListEvent is not
		/// among them.
		/// </summary>
		public ZBGameParser(ISerializer serializer) 
            : base(serializer, new Type[] 
                {
					typeof(CreatPlayersEvent),
                    typeof(ShotEvent),
                    typeof(AimEvent),
                    typeof(PlayerIsReadyEvent),
                    typeof(PlayerIsConnectedEvent),
                    typeof(ChangedTimeOutEvent),
                    typeof(EndShotEvent),
                    typeof(DamageEvent),
                    typeof(BattleFinishedEvent),
                    typeof(BeginigBattleEvent),
                    typeof(TeleportEvent),
                    typeof(PresynchProcessIsFinishedEvent)
			    })
        {}
    }
}
