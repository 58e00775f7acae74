/*
 * Keeps one Freezer per execution name in a static map, created on first use and reused afterward;
 * freezing a name that already exists restarts the same Freezer. Entries are never removed, so
 * IsExecutionFrozen is false only for names never frozen or whose Freezer reports inactive.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Utils
{
    public static class FreezersManager
    {
        private static Dictionary<string, Freezer> _freezers = new Dictionary<string, Freezer>();

        public static void FreezeExecution(string nameExecution, float timeFreez, Action onCompleted = null)
        {
            if (!_freezers.ContainsKey(nameExecution))
            {
                _freezers.Add(nameExecution, new Freezer());
            }
            _freezers[nameExecution].Start(timeFreez, onCompleted);
        }

        public static void UnfreezeExecution(string nameExecution)
        {
            if (_freezers.ContainsKey(nameExecution))
            {
                _freezers[nameExecution].Stop();
            }
        }

        public static bool IsExecutionFrozen(string nameExecution)
        {
            if (_freezers.ContainsKey(nameExecution))
            {
                return _freezers[nameExecution].IsActive;
            }
            return false;
        }

        public static void UpdateFreezeTime(float dlTime)
        {
            // Iterating a copy lets a freezer update add names to the map without breaking the
            // enumeration.
            foreach (var freezer in new List<Freezer>(_freezers.Values))
            {
                freezer.UpdateFreezeTime(dlTime);
            }
        }
    }
}
