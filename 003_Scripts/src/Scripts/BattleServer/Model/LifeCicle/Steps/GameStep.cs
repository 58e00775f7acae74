/*
 * Base for one lifecycle step: subclasses implement Start and Update and report completion through
 * Finished, either plainly via OnFinished or via FinishWithError, which records the failure first.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    /// <summary>
    /// Lifecycle game step
    /// </summary>
    public abstract class GameStep : IGameStep
    {
	    public abstract string StepId { get; }	    

        protected readonly IGameData GameData;
		
	    public IGameStep PreviousStep { get; set; }
	    public bool IsError { get; protected set; }
	    public string ErrorMessage { get; protected set; }

        protected GameStep(IGameData gameData)
	    {
		    GameData = gameData;
	    }

	    protected void OnFinished()
		{
			// Nothing is raised when no handler is attached.
			if (finished != null)
				finished(this, new GameStepFinishedEventArgs(this));
		}

		private EventHandler<GameStepFinishedEventArgs> finished;
	    public abstract void Start (SendEvent sendEvent);
		public abstract void Update (float value = 0);

		public event EventHandler<GameStepFinishedEventArgs> Finished 
		{
			add { finished += value; }
			remove { finished -= value; }
		}

	    /// <summary>
	    /// Sets IsError and ErrorMessage before raising Finished so handlers can read them; nothing
	    /// shown resets them.
	    /// </summary>
	    protected void FinishWithError(string msg)
	    {
		    IsError = true;
		    ErrorMessage = msg;
		    OnFinished();
	    }
    }
}
