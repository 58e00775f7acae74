// Stand-in for UnityEngine.Object (Unity 4.x): names, Unity's null semantics for destroyed objects, Destroy,
// DontDestroyOnLoad, FindObjectOfType(s), Instantiate (clones the hierarchy and its components; serialized fields
// are copied, references into the cloned hierarchy point to the clones).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool Destroyed;
        private string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Destroyed;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyQueue.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target) => GameObjectOf(target).Root.Keep = true;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Scene(false).SelectMany(g => g.Components.OfType<T>()).ToArray();

        /// <summary>
        /// A null original ends here in a NullReferenceException from GameObjectOf, where Unity
        /// throws an ArgumentException.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var t = GameObjectOf(original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var clone = Copy(GameObjectOf(original), null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            clone.name += "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Prefab = false;
            if (clone.activeInHierarchy)
            {
                Engine.Notify(clone, true);
            }
            return map[original];
        }

        internal static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, Prefab = parent == null };
            if (parent != null)
            {
                copy.transform.SetParentRaw(parent);
            }
            copy.ActiveSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.Components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                map[c] = n;
                if (c is Behaviour b)
                {
                    ((Behaviour)n).IsEnabled = b.IsEnabled;
                }
            }
            foreach (var child in source.transform.Children)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // Unity copies what it serializes: public or [SerializeField] fields (every field of the stand-ins' own types).
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType) &&
                        (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out var clone) ? clone : o;
            }
            if (value is Array a && a.Rank == 1)
            {
                var copy = (Array)a.Clone();
                for (var i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            // Other values are returned unchanged, so a field holding a plain class instance or a
            // dictionary ends up shared by original and clone, whereas Unity deep-copies
            // [Serializable] class fields and drops types it cannot serialize.
            return value;
        }
    }
}
