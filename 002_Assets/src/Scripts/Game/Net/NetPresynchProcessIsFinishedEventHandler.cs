/*
 * Marks network pre-synchronization as finished. When the event is a
 * PresynchProcessIsFinishedEvent and NetSynchStateData is present, it sets that data's
 * PresynchProcessIsFinished flag to true. The flag is never reset here, so repeated events change
 * nothing further.
 */
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.Handlers
{
    public class NetPresynchProcessIsFinishedEventHandler : GameEventHandlerWrapper
    {
        public NetPresynchProcessIsFinishedEventHandler(IGameEventHandler childHandler) : base(childHandler)
        {

        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            PresynchProcessIsFinishedEvent eventCasted = gameEvent as PresynchProcessIsFinishedEvent;

            NetSynchStateData dataCasted = gameData.GetData<NetSynchStateData>() as NetSynchStateData;

            if (dataCasted != null && eventCasted != null)
            {
                dataCasted.PresynchProcessIsFinished = true;
            }
        }


    }
}
