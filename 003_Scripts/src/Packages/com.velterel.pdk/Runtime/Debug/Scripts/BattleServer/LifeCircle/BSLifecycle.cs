/*
 * Runs an ordered array of lifecycle steps one after another, starting each only when the previous
 * one raises Finished without error. A failing step stops the chain, and its message is copied to
 * IsError and ErrorMessage. Finished fires either at that point or after the last step succeeds.
 */
using System;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using NLog;

namespace com.VelteRel.BattleServer.LifeCircle
{
    /// <summary>
    /// Жизненный цикл сервера
    /// </summary>
    public class BSLifecycle
    {
        /// <summary>
        /// Логгер
        /// </summary>
        private readonly Logger logger = LogManager.GetLogger("ServerLifecycle");

        /// <summary>
        /// Шаги приложения
        /// </summary>
        private readonly IBSLifecycleStep[] steps;

        /// <summary>
        /// Конструктор
        /// </summary>
        public BSLifecycle(IBSLifecycleStep[] steps)
        {
            if (steps == null)
            {
                throw new Exception("Server life cycle steps is null");
            }

            this.steps = steps;
        }

        /// <summary>
        /// Признак ошибочного выполнения
        /// </summary>
        public bool IsError { get; private set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Жизненный цикл завершен
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// Запустить жизненный цикл.
        /// </summary>
        public void Start()
        {
            // With an empty array this raises Finished at once.
            StartStep(0);
        }

        /// <summary>
        /// Жизненный цикл завершен
        /// </summary>
        private void OnFinished()
        {
            // Copying the delegate first means an unsubscribe between the null check and Invoke
            // cannot leave a null to call.
            var temp = Finished;
            if (temp != null)
            {
                temp.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Запускает шаг.
        /// </summary>
        private void StartStep(int index)
        {
            if (index >= steps.Length)
            {
                logger.Info("All steps finished.");
                OnFinished();
                return;
            }

            IBSLifecycleStep step = steps[index];
            if (index > 0)
            {
                step.PreviousStep = steps[index - 1];
            }

            // The handler captures index, so when step 1 finishes successfully step 2 starts; with
            // three steps where step 1 fails, step 2 never starts. A step that finishes inside its
            // own Start nests the next StartStep on the same call stack.
            step.Finished += (sender, e) =>
            {
                if (step.IsError == true)
                {
                    IsError = true;
                    ErrorMessage = step.ErrorMessage;
                    logger.Error("Step {0} finished with error {1}.", step.StepId, step.ErrorMessage);
                    OnFinished();
                }
                else
                {
                    logger.Info("Step {0} finished successfully.", step.StepId);
                    StartStep(index + 1);
                }
            };

            logger.Info("Step {0} starting.", step.StepId);
            Debug.DebugManager.Log($"BSLifecycle: Step {step.StepId} starting.");
            step.Start();
        }
    }
}
