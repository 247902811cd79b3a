// Small working replacement for the HOTween tween library (namespace Holoville.HOTween): HOTween.To
// moves each named property of its target from its value now to the one given, over the duration,
// frame by frame as the engine advances, through the named ease, then calls OnComplete. A Vector3
// given for a Quaternion property means Euler angles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseOutQuad, EaseInOutBack, EaseOutBounce }

    public delegate void TweenCallback();

    public class TweenParms
    {
        internal readonly List<(string name, object end)> props = new List<(string, object)>();
        internal EaseType ease = EaseType.EaseOutQuad;
        internal TweenCallback onComplete;

        public TweenParms Prop(string propertyName, object endValue)
        {
            props.Add((propertyName, endValue));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms OnComplete(TweenCallback callback)
        {
            onComplete = callback;
            return this;
        }
    }

    public static class HOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static HOTween() => Engine.hooks.Add(deltaTime => tweens.RemoveAll(tween => !tween.Advance(deltaTime)));

        /// <summary>
        /// Returns nothing here, while HOTween.To returns the Tweener it creates.
        /// </summary>
        public static void To(object target, float duration, TweenParms parms) => tweens.Add(new Tween(target, duration, parms));
    }

    sealed class Tween
    {
        readonly object target;
        readonly float duration;
        readonly TweenParms parms;
        readonly PropertyInfo[] properties;
        readonly Vector3[] from, to;
        float time;

        public Tween(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            this.parms = parms;
            // Only properties are looked up: a name that is a field gives null here and fails when
            // its value is read, unlike HOTween, which also tweens public fields.
            properties = parms.props.Select(p => target.GetType().GetProperty(p.name)).ToArray();
            from = properties.Select(p => AsVector(p.GetValue(target))).ToArray();
            to = parms.props.Select(p => AsVector(p.end)).ToArray();
        }

        /// <summary>
        /// Only Vector3 and Quaternion values work here; a float or colour fails the cast, unlike
        /// HOTween.
        /// </summary>
        static Vector3 AsVector(object value) => value is Quaternion q ? q.eulerAngles : (Vector3)value;

        /// <summary>Moves the properties one step; false once the tween has ended or its target is gone.</summary>
        public bool Advance(float deltaTime)
        {
            if (target is UnityEngine.Object o && o == null) return false;
            time = Math.Min(time + deltaTime, duration);
            float eased = Ease(duration > 0 ? time / duration : 1f);
            for (int i = 0; i < properties.Length; i++)
            {
                var value = from[i] + (to[i] - from[i]) * eased;
                properties[i].SetValue(target, properties[i].PropertyType == typeof(Quaternion) ? Quaternion.Euler(value) : value);
            }
            if (time < duration) return true;
            parms.onComplete?.Invoke();
            return false;
        }

        float Ease(float t)
        {
            switch (parms.ease)
            {
                case EaseType.EaseInOutBack:
                    const float s = 1.70158f * 1.525f;
                    t *= 2;
                    if (t < 1) return t * t * ((s + 1) * t - s) / 2;
                    t -= 2;
                    return (t * t * ((s + 1) * t + s) + 2) / 2;
                case EaseType.EaseOutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default:
                    return -t * (t - 2);
            }
        }
    }
}
