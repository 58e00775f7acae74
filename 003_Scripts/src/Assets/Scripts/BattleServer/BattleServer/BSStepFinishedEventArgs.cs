/*
 * Carries the lifecycle step that has just finished as event data, so a Finished handler can read
 * that step's state through Step.
 */
using System;
using JetBrains.Annotations;
using com.VelteRel.BattleServer.LifeCircle.Steps;

namespace com.VelteRel.BattleServer.LifeCircle
{
    /// <summary>
    /// Результаты работы шага.
    /// </summary>
    public class BSStepFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public BSStepFinishedEventArgs([NotNull] IBSLifecycleStep step)
        {
            // A null step is rejected here, so handlers can rely on Step never being null.
            if (step == null)
            {
                throw new ArgumentNullException("step");
            }

            Step = step;
        }

        /// <summary>
        /// Шаг.
        /// </summary>
        [NotNull] public readonly IBSLifecycleStep Step;
    }
}
