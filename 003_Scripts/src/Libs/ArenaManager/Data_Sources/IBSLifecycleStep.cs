/*
 * Battle-server lifecycle step: Start runs it, PreviousStep links it backward, Finished reports
 * completion, and IsError and ErrorMessage expose failure.
 */
using System;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{

    public interface IBSLifecycleStep
    {
        IBSLifecycleStep PreviousStep { get; set; }
        string StepId { get; }
        void Start();
        bool IsError { get; }
        string ErrorMessage { get; }
        event EventHandler<BSStepFinishedEventArgs> Finished;
    }
}
