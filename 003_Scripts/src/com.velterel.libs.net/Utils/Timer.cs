/*
 * Countdown timer built on an Extrapolator. Start loads the duration and subscribes to completion,
 * and Update passes the negated frame delta to the extrapolator. The completion callback runs at
 * most once per Start, either from the extrapolator's completion event or from Stop while active.
 */
using System;
using com.VelteRel.Extrapolator;

namespace com.VelteRel.Utils
{
	public class Timer
	{
		private Extrapolator.Extrapolator _timer;

		private Action _onCompleted;

		public bool IsActive { get; private set; }

		public Timer()
		{
			this._timer = new Extrapolator.Extrapolator(0, 0);
		}

		public void Start(float time, Action onCompleted = null)
		{
			// A Start while the timer is running is ignored, so the running duration and callback
			// stay unchanged.
			if (this.IsActive == false)
			{
				// A negative time is clamped to zero. A zero duration ends at once through Stop,
				// so the callback runs before Start returns.
				time = (time < 0 ? 0 : time);
				this.IsActive = true;
				this._onCompleted = onCompleted;
				
				this._timer.InitialValue(time);
				this._timer.OnCompleted += this.OnCompletedHandler;
				this._timer.Start();
				
				if (time == 0f)
				{
					this.Stop();
				}
			}
		}

		public void Stop()
		{
			if (this.IsActive == true)
			{
				this.IsActive = false;
                // Unsubscribed before _timer.Stop, so OnCompletedHandler cannot run the callback a
                // second time.
                this._timer.OnCompleted -= this.OnCompletedHandler;
                this._timer.Stop();

				if (this._onCompleted != null)
				{
					this._onCompleted();
				}
			}
		}

        public void Update(float dlTime)
        {
            this._timer.Update(-dlTime);
        }

        private void OnCompletedHandler()
		{
			this.IsActive = false;
            this._timer.OnCompleted -= this.OnCompletedHandler;
			
			if (this._onCompleted != null)
			{
				this._onCompleted();
			}
		}
	}
}
