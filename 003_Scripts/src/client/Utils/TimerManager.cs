/*
 * Runs named timers from a static map, creating each Timer on the first Run and restarting the
 * same one on later calls with that name. UpdateTime advances every timer by the given delta, and
 * entries are never removed.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Debug;

namespace com.VelteRel.Utils
{
    public static class TimerManager
    {
        private static Dictionary<string, Timer> _timers = new Dictionary<string, Timer>();

        public static void Run(string name, float time, Action onCompleted = null)
        {
            if (!_timers.ContainsKey(name))
            {
                _timers.Add(name, new Timer());
            }
            _timers[name].Start(time, onCompleted);
        }

        public static void Stop(string nameExecution)
        {
            if (_timers.ContainsKey(nameExecution))
            {
                _timers[nameExecution].Stop();
            }
        }

        public static bool IsRun(string name)
        {
            if (_timers.ContainsKey(name))
            {
                return _timers[name].IsActive;
            }
            return false;
        }

        public static void UpdateTime(float dlTime)
        {
            try
            {
                // A copy is iterated so a timer's update may add new names; an exception stops the
                // rest of this tick and is logged with a fixed message.
                foreach (var timer in new List<Timer>(_timers.Values))
                {
                    timer.Update(dlTime);
                }
            }
            catch (Exception)
            {
                DebugManager.Log(@"TimerManager error");
            }
        }
    }
}
