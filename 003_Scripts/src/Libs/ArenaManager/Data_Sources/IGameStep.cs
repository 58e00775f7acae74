/*
 * Defines the SendEvent and StartNextStep delegates plus the game-step contract, whose Start
 * receives a SendEvent so that a running step can emit events.
 */
using System;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model
{
	public delegate void SendEvent(IGameEvent gameEvent);
	public delegate void StartNextStep();
}

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
	public interface IGameStep
	{
		IGameStep PreviousStep { get; set; }
		string StepId { get; }
		void Start(SendEvent sendEvent);
		bool IsError { get; }
		string ErrorMessage { get; }
		event EventHandler<GameStepFinishedEventArgs> Finished;
		/// <summary>
		/// Update's value defaults to 0.0 when omitted.
		/// </summary>
		void Update(float value = 0.0f);
	}
}
