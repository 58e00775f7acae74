/*
 * Wraps an Extrapolator built from the battle length and 0, started at once in the constructor;
 * callers advance it with UpdateTime and halt it with Stop.
 */
namespace com.VelteRel.Games.ZombiBattle.Model
{
    using System;
    using Extrapolator;

    public class TimeBattle {
        public const int TIME_OF_BATTLE = 300;
        private bool _isCompleted;
        private Extrapolator _timer;
        private int _prevValue = 0;

        public event Action OnChanged
        {
            add { _onChanged += value; }
            remove { _onChanged -= value; }
        }

        public bool IsCompleted { get { return _isCompleted; } }
        public int Value { get { return _timer.Value; } }

        public TimeBattle(int timeOfBattle) { 
            _timer = new Extrapolator(timeOfBattle, 0);
            // Once the timer completes, the flag stays set; nothing here clears it.
            _timer.OnCompleted += () => { _isCompleted = true; };
            _timer.OnChanged += () => { 
                // Passes on only changes of the whole-number Value: updates of 300, 300, 299 raise
                // OnChanged twice, since _prevValue starts at 0.
                if (_prevValue != _timer.Value) { 
                    _prevValue = _timer.Value;
                    if(_onChanged != null) _onChanged();
                }
            };
            _timer.Start();
        }

        public void UpdateTime(float dlTime) {
            _timer.Update(dlTime);
        }

        public void Stop() {
            _timer.Stop();
        }

        #region Private properties
        private Action _onChanged = null;
        #endregion
    }
}
