// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity 4.x): component lookups, the Unity 4
// shortcut properties, enabled, Invoke and coroutines (YieldInstruction, WaitForSeconds, Coroutine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject => Owner;
        public Transform transform => Owner.transform;
        /// <summary>
        /// The tag can only be read here, whereas Unity's Component.tag can also be set, which
        /// changes the tag of the game object.
        /// </summary>
        public string tag => Owner.tag;
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public NetworkView networkView => GetComponent<NetworkView>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public override string name
        {
            get { return Owner.name; }
            set { Owner.name = value; }
        }

        public T GetComponent<T>() => Owner.GetComponent<T>();

        public T GetComponentInChildren<T>() => Owner.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Owner.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.ActiveChain && t.GetComponent<T>() is T c)
                {
                    return c;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            Owner.SendMessage(methodName, value, options);
    }

    public abstract class Behaviour : Component
    {
        internal bool IsEnabled = true;

        public bool enabled
        {
            get { return IsEnabled; }
            set
            {
                if (IsEnabled == value)
                {
                    return;
                }
                IsEnabled = value;
                if (this is MonoBehaviour m && m.Awoken)
                {
                    if (value)
                    {
                        Engine.Activate(m);
                    }
                    else
                    {
                        Engine.Disable(m);
                    }
                }
            }
        }
    }

    public abstract class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool EnableSent;
        internal bool Started;

        public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Time.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this);
            c.Stack.Push(routine);
            Engine.Coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));

        public void StopCoroutine(Coroutine routine) => routine.Done = true;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Wait;
        internal float Until;
        internal int Frame;
        internal bool Done;

        internal Coroutine(MonoBehaviour owner)
        {
            Owner = owner;
        }
    }
}
