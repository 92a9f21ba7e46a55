// Stand-in for the SimpleTween plug-in: a small working replacement of what GameHandler calls. After its delay a tween
// moves a Color or Vector3 from the getter's value to the target over its duration, eased, through the setter each
// frame (scaled time, or real time), then calls OnCompleted.
using System;
using UnityEngine;

namespace SimpleTween
{
    public static class Easing
    {
        public static readonly Func<float, float> EaseIn = t => t * t;
        public static readonly Func<float, float> EaseOut = t => t * (2f - t);
    }

    public static class SimpleTweener
    {
        public static Tween<T> AddTween<T>(Func<T> getter, Action<T> setter, T target, float duration)
        {
            Tween<T> tween = new GameObject("Tween").AddComponent<Tween<T>>();
            (tween.getter, tween.setter, tween.target, tween.duration) = (getter, setter, target, duration);
            return tween;
        }
    }

    public class Tween<T> : MonoBehaviour
    {
        internal Func<T> getter;
        internal Action<T> setter;
        internal T target;
        internal float duration;
        private float delay;
        private float elapsed;
        private bool realTime;
        private Func<float, float> easing = t => t;
        private Action completed;
        private bool begun;
        private T from;

        public Tween<T> Delay(float seconds)
        {
            delay = seconds;
            return this;
        }

        public Tween<T> UseRealTime(bool useRealTime)
        {
            realTime = useRealTime;
            return this;
        }

        public Tween<T> Ease(Func<float, float> ease)
        {
            easing = ease;
            return this;
        }

        public Tween<T> OnCompleted(Action action)
        {
            completed = action;
            return this;
        }

        private void Update()
        {
            elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < delay)
            {
                return;
            }
            if (!begun)
            {
                begun = true;
                from = getter();
            }
            float t = easing(Mathf.Clamp((elapsed - delay) / duration, 0f, 1f));
            object value = from is Color color ? Color.Lerp(color, (Color)(object)target, t) : Vector3.Lerp((Vector3)(object)from, (Vector3)(object)target, t);
            setter((T)value);
            if (elapsed - delay >= duration)
            {
                gameObject.SetActive(false);
                completed?.Invoke();
            }
        }
    }
}
