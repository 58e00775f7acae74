using System;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    /// <summary>
    /// Абстрактный шаг жизненного цикла.
    /// </summary>
    public abstract class BSBaseLifecycleStep : IBSLifecycleStep
    {
        /// <summary>
        /// Шаг.
        /// </summary>
        public abstract string StepId { get; }

        /// <summary>
        /// Предыдущий шаг
        /// </summary>
        [CanBeNull]
        public IBSLifecycleStep PreviousStep { get; set; }

        /// <summary>
        /// Признак ошибочного выполнения
        /// </summary>
        public bool IsError { get; protected set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        [CanBeNull]
        public string ErrorMessage { get; protected set; }

        /// <summary>
        /// Запустить шаг
        /// </summary>
        public virtual void Start()
        {
        }

        /// <summary>
        /// Шаг завершен
        /// </summary>
        protected void OnFinished()
        {
            if (finished != null)
            {
                finished.Invoke(this, new BSStepFinishedEventArgs(this));
            }
        }

        private EventHandler<BSStepFinishedEventArgs> finished;

        /// <summary>
        /// Шаг завершен
        /// </summary>
        public event EventHandler<BSStepFinishedEventArgs> Finished
        {
            add => finished += value;
            remove => finished -= value;
        }

        /// <summary>
        /// Завершить шаг с ошибкой.
        /// </summary>
        protected void FinishWithError([CanBeNull] string msg)
        {
            IsError = true;
            ErrorMessage = msg;
            OnFinished();
        }
    }
}
