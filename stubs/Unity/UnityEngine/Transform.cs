// Stand-in for UnityEngine.Transform (Unity 4.x): hierarchy, local and world position/rotation/scale, Find.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds each transform's local position, rotation and scale with a parent link and child list,
    /// and derives world values by walking up the parents on every read; setting parent recomputes
    /// the locals so the world values stay the same.
    /// </summary>
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;
        private Quaternion _localRotation = Quaternion.identity;

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value.Normalized; }
        }

        public Vector3 position
        {
            // World position applies the parent's lossyScale component-wise before the parent's
            // rotation, so it agrees with Unity only while no transform with non-uniform scale has
            // a rotated descendant; Unity composes the full parent matrices.
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
            set { localPosition = _parent == null ? value : Vector3.Scale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), Vector3.Inverse(_parent.lossyScale)); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 right => rotation * new Vector3(1f, 0f, 0f);

        // Unity 4 keeps the world position, rotation and scale when the parent changes.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (ReferenceEquals(value, _parent))
                {
                    return;
                }
                var was = gameObject.activeInHierarchy;
                var worldPosition = position;
                var worldRotation = rotation;
                var worldScale = lossyScale;
                _parent?.Children.Remove(this);
                _parent = null;
                if (value != null)
                {
                    SetParentRaw(value);
                }
                position = worldPosition;
                rotation = worldRotation;
                localScale = value == null ? worldScale : Vector3.Scale(worldScale, Vector3.Inverse(value.lossyScale));
                if (was != gameObject.activeInHierarchy)
                {
                    Engine.Notify(gameObject, !was);
                }
            }
        }

        internal void SetParentRaw(Transform parent)
        {
            _parent = parent;
            parent.Children.Add(this);
        }

        public int childCount => Children.Count;

        public Transform GetChild(int index) => Children[index];

        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                t = t.Children.FirstOrDefault(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Transform FindChild(string name) => Find(name);

        public void DetachChildren()
        {
            foreach (var child in Children.ToArray())
            {
                child.parent = null;
            }
        }

        public void Rotate(Vector3 eulerAngles) => localRotation = _localRotation * Quaternion.Euler(eulerAngles);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            var q = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self)
            {
                localRotation = _localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public IEnumerator GetEnumerator() => Children.ToArray().GetEnumerator();
    }
}
