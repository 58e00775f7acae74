/*
 * Base battle controller that joins a transport, an event handler, the game data and a step
 * lifecycle. StartGame subscribes the transport and starts the steps; received events go to the
 * handler together with the game data, while steps send events through SendEvent, which hands them
 * to the transport. EndGame undoes StartGame in the same order.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.BattleServer.Model.LifeCicle;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Transports;

namespace com.VelteRel.BattleServer.Model
{
    public abstract class BSGameController
    {
	    private readonly BSTransportEvent _transportEvent;
	    protected Action<IGameEvent> _onEvent;

	    private readonly IGameEventHandler _handler;
	    private readonly IGameData _gameData;
	    private readonly GameLifecycle _gameLifecycle;

	    protected BSGameController(IGameData gameData, IGameEventHandler handler, IGameStep[] gameSteps, BSTransportEvent transportEvent)
	    {
		    if (transportEvent == null)
			    throw new ArgumentNullException("transportEvent");
		    if (handler == null)
			    throw new ArgumentNullException("handler");
			if (gameData == null)
				throw new ArgumentNullException("gameData");

		    _transportEvent = transportEvent;
			_handler = handler;
		    _gameData = gameData;
		    // The lifecycle gets SendEvent as its callback, so every event a step sends goes out
		    // through the transport; gameSteps is not checked here.
		    _gameLifecycle = new GameLifecycle(gameSteps, SendEvent);
	    }

	    public event Action<IGameEvent> OnEvent
	    {
		    add { _onEvent += value; }
		    remove { _onEvent -= value; }
	    }

	    public void StartGame()
	    {
		    // Call once per EndGame; a second StartGame would attach the handler twice and handle
		    // each event twice.
		    _transportEvent.Subscribe();
		    _transportEvent.OnEventRecieved += OnEventRecievedHandler;
			_gameLifecycle.Start();
	    }

	    public void EndGame()
	    {
		    _transportEvent.Unsubscribe();
		    _transportEvent.OnEventRecieved -= OnEventRecievedHandler;
			_gameLifecycle.Stop ();
        }

        private void OnEventRecievedHandler(IGameEvent gameEvent)
	    {
            if(gameEvent != null)
			    _handler.Handle(gameEvent, _gameData);
	    }

	    public void SendEvent(IGameEvent gameEvent)
	    {
		    _transportEvent.SendEvent(gameEvent);
	    }

		public IGameData GetData<T>() where T : IGameData
		{
			return _gameData.GetData<T>();	
		}

	    public void Update(float value = 0)
	    {
		    _gameLifecycle.Update(value);
	    }
    }
}
