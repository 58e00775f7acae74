/*
 * Buffers batches of commands and releases them one batch at a time. TickManager plays the oldest
 * Tick once TimeToUseBuffer seconds have passed since the last one. It also plays one at once
 * whenever more than BufferLimits are queued; with the default of 15, adding a sixteenth runs the
 * oldest immediately.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VelteRel.ZombiBattle.Scripts.View
{
    class Tick
    {
        private readonly Queue<ICommand> _commands;

        internal Tick(IEnumerable<ICommand> commands)
        {
            _commands = new Queue<ICommand>(commands);
        }

        internal void ExecuteAllCommands()
        {
            // Iterates without dequeuing, so the commands stay in the tick.
            foreach (var command in _commands)
            {
                command.Execute();
            }
        }
    }

    public class TickManager : MonoBehaviour
    {
        private readonly Queue<Tick> _ticks = new Queue<Tick>();
        private float _tickTime;
        public float TimeToUseBuffer;
        public int BufferLimits = 15;

        internal void AddTick(Tick tick)
        {
            _ticks.Enqueue(tick);

            if (_ticks.Count > BufferLimits)
            {
                ExecuteNextTick();
            }
        }

        private void ExecuteNextTick()
        {
            if (!_ticks.Any())
            {
                return;
            }
            _ticks.Dequeue().ExecuteAllCommands();
           _tickTime = Time.time;
        }

        private void Update()
        {
            if (Time.time - _tickTime < TimeToUseBuffer)
            {
                return;
            }
                ExecuteNextTick();
        }
    }
}
