/*
 * Runs a one-shot countdown on an Extrapolator and reports when it ends, whether it runs out or is
 * ended through Stop. Start is ignored while a run is active. The owner must call UpdateFreezeTime
 * to advance the timer, which receives the elapsed time negated.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;

namespace com.VelteRel.Utils
{
    public class Freezer
    {
        public bool IsActive { get; private set; }

        public Freezer()
        {
            // Created once and reused for every run.
            _timer = new Extrapolator.Extrapolator(0f, 0);
        }

        public void Start(float time, Action onCompleted = null)
        {
            if (!IsActive)
            {
                IsActive = true;
                _onCompleted = onCompleted;
                _timer.InitialValue(time);
                // Subscribed on each Start and removed on both Stop and completion, so repeated
                // runs never add a second handler.
                _timer.OnCompleted += OnCompletedHandler;
                _timer.Start();
            }
        }
        
        public void Stop()
        {
            if (IsActive)
            {
                IsActive = false;
                _timer.OnCompleted -= OnCompletedHandler;
                _timer.Stop();
                // Stop also invokes the completion callback, so callers get the same end signal
                // whether the freeze expired or was cut short.
                if (_onCompleted != null)
                {
                    _onCompleted();
                }
            }
        }

        public void UpdateFreezeTime(float dlTime)
        {
            _timer.Update(-dlTime);
		}
        
        private void OnCompletedHandler()
        {
            IsActive = false;
            _timer.OnCompleted -= OnCompletedHandler;
            if (_onCompleted != null)
            {
                _onCompleted();
            }
        }

        private Extrapolator.Extrapolator _timer;
        private Action _onCompleted;
    }
}
