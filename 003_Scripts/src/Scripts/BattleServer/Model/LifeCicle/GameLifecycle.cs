/*
 * Runs game steps one after another. Start begins the first step, and each step's Finished event
 * either starts the next step or, on error, records the error and raises Finished. Stop keeps any
 * later step from starting, and Update forwards ticks to the current step.
 */
using System;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using JetBrains.Annotations;
using NLog;

namespace com.VelteRel.BattleServer.Model.LifeCicle
{
    public class GameStepFinishedEventArgs : EventArgs
	{
		[NotNull]
		public readonly IGameStep Step;

		public GameStepFinishedEventArgs(IGameStep step)
		{
			if(step == null)
				throw new ArgumentNullException("step");
			Step = step;
		}
	}

	public class GameLifecycle
	{
		private readonly IGameStep[] steps;
		private IGameStep _step;
		private readonly SendEvent _sendEvent;
		private readonly Logger logger = LogManager.GetLogger("GameLifecycle");

		/// <summary>
		/// Checked only when a step is about to start, so the current step keeps running after
		/// Stop, and the success path then never raises Finished.
		/// </summary>
		private bool _isStoped;

		public GameLifecycle(IGameStep[] steps, SendEvent sendEvent = null)
		{
			if (steps == null)
				throw new Exception("Game life cycle steps is null");
			this.steps = steps;
			_sendEvent = sendEvent;
		}

		public bool IsError { get; private set; }
		public string ErrorMessage { get; private set; }

		public void Start()
		{
			_isStoped = false;
			StartStep(0);
		}

		public void Stop()
		{
			_isStoped = true;
		}

		public event EventHandler Finished;

		private void OnFinished()
		{
			if(Finished != null)
				Finished(this, EventArgs.Empty);
		}

		private void StartStep(int index)
		{
			if (_isStoped)
				return;

			if (index >= steps.Length)
			{
				logger.Info("All steps finished.");
				OnFinished();
				return;
			}

			_step = steps[index];
			// The first step has no predecessor; each later step is linked to the one before it,
			// e.g. index 2 gets steps[1].
			if(index > 0)
				_step.PreviousStep = steps [index - 1];

			// An error ends the run at this step; success recurses into the next index, so with
			// three steps the run ends when index 3 reaches the length check.
			_step.Finished += delegate {
				if (_step.IsError) {
					IsError = true;
					ErrorMessage = _step.ErrorMessage;
					logger.Error("Step {0} finished with error {1}.", _step.StepId, _step.ErrorMessage);
					OnFinished();
				} else {
					logger.Info("Step {0} finished successfully.", _step.StepId);
					StartStep(index + 1);
				}
			};

			logger.Info("Step {0} starting.", _step.StepId);
			DebugManager.Log(string.Format("GameLifecycle: Step {0} starting.", _step.StepId));
			_step.Start(_sendEvent);
		}

		/// <summary>
		/// Only the step most recently started receives the value; before Start nothing is updated.
		/// </summary>
		public void Update(float value = 0)
		{
			if(_step != null)
			{
				_step.Update(value);
			}
		}
	}
}
