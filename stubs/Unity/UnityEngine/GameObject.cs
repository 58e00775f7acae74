// Stand-in for UnityEngine.GameObject (Unity 4.x): components, activation, tags, layers, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelf = true;
        internal bool Prefab;
        internal bool Keep;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        /// <summary>
        /// Any string is accepted as a tag here, while Unity rejects a tag that is not defined in
        /// the project's tag settings.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted here, while Unity only allows layers 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => ActiveSelf;
        public bool activeInHierarchy => ActiveChain && !Root.Prefab;

        internal bool ActiveChain => ActiveSelf && (transform.parent == null || transform.parent.gameObject.ActiveChain);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

        public void SetActive(bool value)
        {
            if (value == ActiveSelf)
            {
                return;
            }
            var was = activeInHierarchy;
            ActiveSelf = value;
            if (was != activeInHierarchy)
            {
                Engine.Notify(this, value);
            }
        }

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        internal Component Add(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.Type) == null)
                {
                    Add(r.Type);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Fill(c);
            if (c is MonoBehaviour m && activeInHierarchy)
            {
                Engine.Activate(m);
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.Owner = this;
            Components.Add(c);
        }

        internal Component GetComponent(Type type) => Components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (includeInactive || ActiveChain)
            {
                found.AddRange(Components.OfType<T>());
                foreach (var child in transform.Children)
                {
                    child.gameObject.Collect(found, includeInactive);
                }
            }
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var received = false;
            foreach (var m in Components.OfType<MonoBehaviour>().ToArray())
            {
                received |= value != null && Engine.Send(m, methodName, value) || Engine.Send(m, methodName);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return Engine.Scene(false).FirstOrDefault(g => PathMatches(g.transform, path));
        }

        private static bool PathMatches(Transform t, string[] path)
        {
            for (var i = path.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (i == 0 && path[0].Length == 0)
                {
                    return t == null;
                }
                if (t == null || t.name != path[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An undefined tag simply yields an empty array here, where Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene(false).Where(g => g.tag == tag).ToArray();
    }
}
