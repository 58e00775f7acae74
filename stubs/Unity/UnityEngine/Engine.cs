// Not Unity's: the host-facing side of the UnityEngine stand-in, plus the frame loop and message plumbing behind it.
// The host registers scene builders, calls Frame(deltaTime) in a loop and reads QuitRequested. Scene builders run
// inside LoadLevel; Awake/OnEnable of what a builder makes wait until it returns, as a loaded scene's objects have
// their fields before Awake. Prefabs (CreatePrefab) are outside the scene: parent objects to them before adding
// components; LoadLevel keeps them, Reset destroys them. Everything runs on the host's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> DestroyQueue = new List<Object>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour Target, string Method, float Time)> Invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(string Name, int Index, bool Additive)> Loads = new List<(string, int, bool)>();
        internal static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _pressedKeys = new HashSet<KeyCode>();
        private static readonly List<KeyValuePair<string, Action>> _scenes = new List<KeyValuePair<string, Action>>();
        private static readonly List<MonoBehaviour> _pending = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static int _frame;
        private static int _building;
        private static int _filling;
        private static string _playerPrefsPath;
        private static List<string> _resourceFolders;

        #region Host API

        public static Func<string, Action> SceneResolver;

        public static bool QuitRequested { get; internal set; }
        public static Vector3 MousePosition { get; set; }

        public static string PlayerPrefsPath
        {
            get { return _playerPrefsPath; }
            set
            {
                _playerPrefsPath = value;
                if (File.Exists(value))
                {
                    PlayerPrefs.Load(value);
                }
            }
        }

        // Default: every directory named Resources under the checkout (the nearest parent holding ZombiBattle.sln).
        public static List<string> ResourceFolders
        {
            get
            {
                if (_resourceFolders == null)
                {
                    var root = Checkout(Directory.GetCurrentDirectory()) ?? Checkout(AppContext.BaseDirectory);
                    _resourceFolders = root == null ? new List<string>() : Directory.GetDirectories(root, "Resources", SearchOption.AllDirectories).ToList();
                }
                return _resourceFolders;
            }
        }

        public static void RegisterScene(string name, Action build) => _scenes.Add(new KeyValuePair<string, Action>(name, build));

        public static GameObject CreatePrefab(string name) => new GameObject(name) { Prefab = true };

        public static void PressKey(KeyCode key) => _pressedKeys.Add(key);

        public static void Frame(float deltaTime)
        {
            _frame++;
            Time.deltaTime = deltaTime;
            // Game time moves by exactly the host's step, with no time scale or cap; Unity scales
            // deltaTime by timeScale and caps it at maximumDeltaTime.
            Time.time += deltaTime;
            KeysDown = new HashSet<KeyCode>(_pressedKeys);
            _pressedKeys.Clear();
            Flush();
            foreach (var m in Live().Where(m => !m.Started))
            {
                m.Started = true;
                Send(m, "Start");
            }
            Each("Update");
            foreach (var c in Coroutines.ToArray())
            {
                if (!c.Owner || !c.Owner.gameObject.activeInHierarchy)
                {
                    c.Done = true;
                }
                else if (!c.Done && c.Frame < _frame && (c.Wait is WaitForSeconds ? Time.time >= c.Until : c.Wait is WWW w ? w.isDone : !(c.Wait is Coroutine o) || o.Done))
                {
                    Step(c);
                }
            }
            Coroutines.RemoveAll(c => c.Done);
            foreach (var call in Invokes.Where(i => i.Time <= Time.time).OrderBy(i => i.Time).ToArray())
            {
                Invokes.Remove(call);
                if (call.Target && !Send(call.Target, call.Method))
                {
                    Debug.LogError("Trying to Invoke method: " + call.Target.GetType().Name + "." + call.Method + " couldn't be called.");
                }
            }
            Each("LateUpdate");
            // Physics steps once per frame by deltaTime, after LateUpdate; Unity simulates physics
            // in fixed steps before Update.
            Physics2D.Step(deltaTime);
            while (DestroyQueue.Count > 0)
            {
                var doomed = DestroyQueue.ToArray();
                DestroyQueue.Clear();
                foreach (var o in doomed)
                {
                    DestroyNow(o);
                }
            }
            while (Loads.Count > 0)
            {
                var load = Loads[0];
                Loads.RemoveAt(0);
                LoadLevel(load.Name, load.Index, load.Additive);
            }
        }

        public static void Reset()
        {
            foreach (var g in Objects.Where(g => g.transform.parent == null).ToArray())
            {
                Kill(g);
            }
            Objects.Clear();
            DestroyQueue.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            Loads.Clear();
            _pending.Clear();
            _scenes.Clear();
            SceneResolver = null;
            _frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.Clock.Restart();
            Application.loadedLevelName = null;
            Application.loadedLevel = 0;
            PlayerPrefs.Values.Clear();
            _playerPrefsPath = null;
            KeysDown.Clear();
            _pressedKeys.Clear();
            MousePosition = Vector3.zero;
            QuitRequested = false;
            Physics2D.Reset();
        }

        #endregion

        private static string Checkout(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "ZombiBattle.sln")))
                {
                    return d.FullName;
                }
            }
            return null;
        }

        private static void LoadLevel(string name, int index, bool additive)
        {
            if (name == null)
            {
                name = index >= 0 && index < _scenes.Count ? _scenes[index].Key : null;
            }
            else
            {
                index = _scenes.FindIndex(s => s.Key == name);
            }
            var build = index >= 0 ? _scenes[index].Value : name != null ? SceneResolver?.Invoke(name) : null;
            if (build == null)
            {
                Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (!additive)
            {
                foreach (var g in Objects.Where(g => g.transform.parent == null && !g.Keep && !g.Prefab).ToArray())
                {
                    Kill(g);
                }
            }
            Application.loadedLevelName = name;
            Application.loadedLevel = index;
            _building++;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Report(e);
            }
            finally
            {
                _building--;
            }
            Flush();
        }

        internal static IEnumerable<GameObject> Scene(bool includeInactive) =>
            Objects.Where(g => includeInactive ? !g.Root.Prefab : g.activeInHierarchy).ToArray();

        private static List<MonoBehaviour> Live() =>
            Scene(false).SelectMany(g => g.Components.OfType<MonoBehaviour>()).Where(m => m.IsEnabled && m.Awoken).ToList();

        private static void Each(string message)
        {
            foreach (var m in Live())
            {
                if (m.Started && m.IsEnabled && !m.Destroyed && m.gameObject.activeInHierarchy)
                {
                    Send(m, message);
                }
            }
        }

        #region Messages

        internal static MethodInfo Method(Type type, string name, int argc)
        {
            if (!_methods.TryGetValue((type, name, argc), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
                }
                _methods[(type, name, argc)] = method;
            }
            return method;
        }

        // Calls the message if the behaviour has it; an exception is logged, as Unity does, and the frame goes on.
        internal static bool Send(MonoBehaviour m, string name, params object[] args)
        {
            var method = Method(m.GetType(), name, args.Length);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        internal static void Broadcast(GameObject g, string name, object arg)
        {
            foreach (var m in g.Components.OfType<MonoBehaviour>().ToArray())
            {
                if (!Send(m, name, arg))
                {
                    Send(m, name);
                }
            }
        }

        private static void Report(Exception e) => Debug.LogError(e);

        // The object's activeInHierarchy has changed: tell its subtree's behaviours.
        internal static void Notify(GameObject g, bool active)
        {
            foreach (var m in g.Components.OfType<MonoBehaviour>().ToArray())
            {
                if (active)
                {
                    Activate(m);
                }
                else
                {
                    Disable(m);
                }
            }
            foreach (var child in g.transform.Children.ToArray())
            {
                if (child.gameObject.ActiveSelf)
                {
                    Notify(child.gameObject, active);
                }
            }
        }

        internal static void Activate(MonoBehaviour m)
        {
            if (_building > 0)
            {
                _pending.Add(m);
                return;
            }
            if (m.Destroyed || !m.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!m.Awoken)
            {
                m.Awoken = true;
                Send(m, "Awake");
            }
            if (m.IsEnabled && !m.EnableSent && !m.Destroyed && m.gameObject.activeInHierarchy)
            {
                m.EnableSent = true;
                Send(m, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour m)
        {
            if (m.EnableSent)
            {
                m.EnableSent = false;
                Send(m, "OnDisable");
            }
        }

        private static void Flush()
        {
            while (_pending.Count > 0)
            {
                var pending = _pending.ToArray();
                _pending.Clear();
                foreach (var m in pending)
                {
                    Activate(m);
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            while (!c.Done)
            {
                var top = c.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    c.Done = true;
                    return;
                }
                if (!more)
                {
                    c.Stack.Pop();
                    c.Done = c.Stack.Count == 0;
                }
                else if (top.Current is System.Collections.IEnumerator nested)
                {
                    c.Stack.Push(nested);
                }
                else
                {
                    c.Wait = top.Current;
                    c.Frame = _frame;
                    c.Until = Time.time + (c.Wait is WaitForSeconds w ? w.Seconds : 0f);
                    return;
                }
            }
        }

        #endregion

        #region Destruction

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                Kill(g);
            }
            else if (o is Component c && !c.Destroyed)
            {
                if (c is MonoBehaviour m)
                {
                    Disable(m);
                    if (m.Awoken)
                    {
                        Send(m, "OnDestroy");
                    }
                }
                c.Destroyed = true;
                c.gameObject.Components.Remove(c);
            }
            else if (o != null)
            {
                o.Destroyed = true;
            }
        }

        private static void Kill(GameObject g)
        {
            if (g.Destroyed)
            {
                return;
            }
            if (g.activeInHierarchy)
            {
                Notify(g, false);
            }
            foreach (var child in g.transform.Children.ToArray())
            {
                Kill(child.gameObject);
            }
            foreach (var c in g.Components.ToArray())
            {
                if (c is MonoBehaviour m && m.Awoken)
                {
                    Send(m, "OnDestroy");
                }
                c.Destroyed = true;
            }
            g.Destroyed = true;
            g.transform.parent?.Children.Remove(g.transform);
            Objects.Remove(g);
        }

        #endregion

        // The serialized-field rule: a null public or [SerializeField] field of an engine (stand-in) component type,
        // GameObject or Transform gets a new child object named after the field, as the prefab would hold.
        internal static void Fill(Component c)
        {
            // Unity itself fills no field, so one left null in code stays null after AddComponent.
            // Here nesting stops once four Fill calls are open.
            if (_filling > 3)
            {
                return;
            }
            _filling++;
            try
            {
                FillFields(c);
            }
            finally
            {
                _filling--;
            }
        }

        private static void FillFields(Component c)
        {
            for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var type = f.FieldType;
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && f.GetValue(c) == null &&
                        (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly && !type.IsAbstract))
                    {
                        var child = new GameObject(f.Name) { layer = c.gameObject.layer };
                        child.transform.SetParentRaw(c.transform);
                        f.SetValue(c, type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : (object)child.Add(type));
                    }
                }
            }
        }
    }
}
