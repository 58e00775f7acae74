/*
 * Static logging switch: Log forwards to the debugger set by SetDebuger and is a no-op while
 * disabled or before a debugger is set; it starts enabled.
 */
using System;

namespace com.VelteRel.Debug
{
    public static class DebugManager
    {
        static bool _isEnabled = true;
        static IDebuger _debuger;
        
        public static void SetDebuger(IDebuger debuger)
        {
            _debuger = debuger;
        }

        public static void Enable(bool flag)
        {
            _isEnabled = flag;
        }

        public static void Log(String msg)
        {
            if (_isEnabled && _debuger != null)
                _debuger.Log(msg);
        }

    }

}
