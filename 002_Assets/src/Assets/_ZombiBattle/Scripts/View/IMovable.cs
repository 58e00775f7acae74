/*
 * Something that can be moved to a given Vector3 position through Move.
 */
using UnityEngine;

namespace VelteRel.ZombiBattle.Scripts.View
{
    internal interface IMovable
    {
        void Move(Vector3 position);
    }
}
