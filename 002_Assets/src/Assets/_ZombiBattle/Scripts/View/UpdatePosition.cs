/*
 * A command that stores a movable object and a target position, and moves the object there when
 * executed, for example from a Tick.
 */
using UnityEngine;

namespace VelteRel.ZombiBattle.Scripts.View
{
    internal class UpdatePosition : ICommand
    {
        private readonly IMovable _object;
        private readonly Vector3 _position;

        internal UpdatePosition(IMovable obj, Vector3 position)
        {
            _object = obj;
            _position = position;
        }

        public void Execute()
        {
            _object.Move(_position);
        }
    }
}
