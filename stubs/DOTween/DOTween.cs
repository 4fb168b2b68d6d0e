// Stand-in for the DOTween plug-in: tweens run on game time, through an updater object of their own,
// from the value at their start to the end value, and call OnComplete once at their end.
// Every ease moves linearly.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void DOSetter<T>(T value);
    public enum Ease { Linear, OutCirc, InOutCirc }
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool started, complete;

        internal float Length => duration * loops;

        /// <summary>Moves to time t from this tween's start; true when it has ended.</summary>
        internal bool GoTo(float t)
        {
            if (complete) return true;
            if (!started) { started = true; Begin(); }
            elapsed = t;
            bool end = t >= Length - 0.0001f;
            if (end) t = Length;
            int loop = duration <= 0 ? 0 : Math.Min((int)(t / duration), loops - 1);
            float f = duration <= 0 ? 1 : (t - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1 - f;
            Apply(f);
            if (end) { complete = true; onComplete?.Invoke(); }
            return end;
        }

        protected virtual void Begin() { }
        protected abstract void Apply(float fraction);
    }

    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        protected override void Begin() => begin?.Invoke();
        protected override void Apply(float fraction) => apply(fraction);
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();

        public Sequence Append(Tween t) => Insert(duration, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.active.Remove(t);
            items.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.Length);
            return this;
        }

        protected override void Apply(float fraction)
        {
            float t = fraction * duration;
            foreach (var (at, tween) in items.ToArray())
                if (t >= at - 0.0001f) tween.GoTo(Math.Max(0, t - at));
        }
    }

    public static class DOTween
    {
        internal static List<Tween> active = new List<Tween>();
        static Updater updater;

        internal static T Add<T>(T t) where T : Tween
        {
            if (updater == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<Updater>();
            }
            active.Add(t);
            return t;
        }

        internal static Tweener Make(float duration, Func<float> from, float to, DOSetter<float> set)
        {
            float start = 0;
            return Add(new Tweener { duration = duration, begin = () => start = from(), apply = f => set(start + (to - start) * f) });
        }

        internal static Tweener Make(float duration, Func<Vector3> from, Vector3 to, DOSetter<Vector3> set)
        {
            Vector3 start = default;
            return Add(new Tweener { duration = duration, begin = () => start = from(), apply = f => set(Vector3.Lerp(start, to, f)) });
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            Make(duration, () => startValue, endValue, setter);

        public static Sequence Sequence() => Add(new Sequence());

        /// <summary>The plug-in's own object: it runs the tweens each frame.</summary>
        class Updater : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in active.ToArray())
                    if (t.GoTo(t.elapsed + Time.deltaTime)) active.Remove(t);
            }

            void OnDestroy() => active.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;

        /// <summary>
        /// DOTween reads a loop count of -1 as endless, but here it stays a count, so a negative
        /// value makes Length negative and the tween completes on its first frame.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here; in DOTween, snapping set to true rounds each value to a whole
        /// number.
        /// </summary>
        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false) =>
            DOTween.Make(duration, () => target.value, endValue, v => target.value = v);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(duration, () => target.position, endValue, v => target.position = v);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Make(duration, () => target.position.y, endValue, v => target.position = new Vector3(target.position.x, v, target.position.z));

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            DOTween.Make(duration, () => target.localPosition.x, endValue, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(duration, () => target.localScale, endValue, v => target.localScale = v);

        /// <summary>
        /// Each Euler angle moves linearly from its start value, whereas DOTween's default rotate
        /// mode takes the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(duration, () => target.rotation.eulerAngles, endValue, v => target.rotation = Quaternion.Euler(v));

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Make(duration, () => target.alpha, endValue, v => target.alpha = v);

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration) =>
            DOTween.Make(duration, () => target.orthographicSize, endValue, v => target.orthographicSize = v);
    }
}
