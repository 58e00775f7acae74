// Stand-in for HOTween (Holoville): nothing is animated; a tween sets its end values and calls OnComplete once its
// duration of game time has passed, run from the frame loop by a hidden "HOTween" object as HOTween does.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public interface IHOTweenComponent
    {
    }
}

namespace Holoville.HOTween
{
    public delegate void TweenCallback();

    public enum EaseType
    {
        Linear
    }

    public class TweenParms
    {
        private readonly List<KeyValuePair<string, object>> _props = new List<KeyValuePair<string, object>>();
        private TweenCallback _onComplete;

        public TweenParms Prop(string propName, object endValOrPlugin)
        {
            _props.Add(new KeyValuePair<string, object>(propName, endValOrPlugin));
            return this;
        }

        /// <summary>
        /// The ease type is ignored; HOTween uses it to shape the tween's motion over time.
        /// </summary>
        public TweenParms Ease(EaseType easeType)
        {
            return this;
        }

        public TweenParms OnComplete(TweenCallback f)
        {
            _onComplete = f;
            return this;
        }

        /// <summary>
        /// Values jump to their end values only once the duration is over, where HOTween moves them
        /// there frame by frame.
        /// </summary>
        internal void Complete(object target)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var prop in _props)
            {
                var property = target.GetType().GetProperty(prop.Key, flags);
                if (property != null)
                {
                    property.SetValue(target, Convert.ChangeType(prop.Value, property.PropertyType));
                }
                else
                {
                    var field = target.GetType().GetField(prop.Key, flags);
                    field.SetValue(target, Convert.ChangeType(prop.Value, field.FieldType));
                }
            }
            if (_onComplete != null)
            {
                _onComplete();
            }
        }
    }

    public abstract class ABSTweenComponent : IHOTweenComponent
    {
        internal float StartTime;

        internal abstract float Duration { get; }

        // Completes what is due by the game time now; true once all is complete.
        internal abstract bool Update(float now);
    }

    public class Tweener : ABSTweenComponent
    {
        private readonly object _target;
        private readonly float _duration;
        private readonly TweenParms _parms;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            _target = target;
            _duration = duration;
            _parms = parms;
        }

        internal override float Duration
        {
            get { return _duration; }
        }

        internal override bool Update(float now)
        {
            if (now < StartTime + _duration)
            {
                return false;
            }
            _parms.Complete(_target);
            return true;
        }
    }

    public class Sequence : ABSTweenComponent
    {
        private readonly List<ABSTweenComponent> _items = new List<ABSTweenComponent>();
        private int _current;
        private float _done;
        private float _duration;

        internal override float Duration
        {
            get { return _duration; }
        }

        public float Append(IHOTweenComponent twMember)
        {
            var item = (ABSTweenComponent) twMember;
            HOTween.Running.Remove(item);
            _items.Add(item);
            _duration += item.Duration;
            return _duration;
        }

        public void Play()
        {
            HOTween.Run(this);
        }

        internal override bool Update(float now)
        {
            for (; _current < _items.Count; _current++)
            {
                var item = _items[_current];
                item.StartTime = StartTime + _done;
                if (!item.Update(now))
                {
                    return false;
                }
                _done += item.Duration;
            }
            return true;
        }
    }

    public class HOTween
    {
        internal static readonly List<ABSTweenComponent> Running = new List<ABSTweenComponent>();
        private static HOTweenRunner _runner;

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            var tweener = new Tweener(target, duration, parms);
            Run(tweener);
            return tweener;
        }

        public static int Kill(Tweener t)
        {
            return Running.Remove(t) ? 1 : 0;
        }

        internal static void Run(ABSTweenComponent tween)
        {
            if (_runner == null)
            {
                Running.Clear();
                var go = new GameObject("HOTween");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _runner = go.AddComponent<HOTweenRunner>();
            }
            tween.StartTime = Time.time;
            Running.Add(tween);
        }

        internal static void Update()
        {
            foreach (var tween in Running.ToArray())
            {
                if (Running.Contains(tween) && tween.Update(Time.time))
                {
                    Running.Remove(tween);
                }
            }
        }
    }

    internal class HOTweenRunner : MonoBehaviour
    {
        private void Update()
        {
            HOTween.Update();
        }
    }
}
