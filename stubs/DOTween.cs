// Stand-in for DOTween (DG.Tweening), which needs the real engine: tweens of a Transform's scale, position and
// rotation, moved by Host.Frame from where the value stands when the tween starts to the end value; easing stays linear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        InBounce,
        OutBounce,
        InOutSine
    }

    public class Tweener
    {
        internal object target;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Vector3 from, to;
        internal float duration, delay, elapsed;
        internal bool running;
        Action onComplete;

        public Tweener SetEase(Ease ease) => this;
        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }

        internal bool Advance(float seconds)
        {
            elapsed += seconds;
            if (elapsed < delay) return false;
            if (!running)
            {
                running = true;
                from = get();
            }
            float t = Math.Min(1f, (elapsed - delay) / duration);
            set(from + (to - from) * t);
            if (t < 1f) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        internal static List<Tweener> tweens = new List<Tweener>();

        internal static Tweener To(object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            var tween = new Tweener { target = target, get = get, set = set, to = to, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float seconds)
        {
            foreach (var tween in tweens.ToList())
            {
                if (tweens.Contains(tween) && tween.Advance(seconds)) tweens.Remove(tween);
            }
        }

        /// <summary>
        /// Matches by target only and returns nothing; DOTween's Kill also matches tween ids, can
        /// complete the tweens and returns how many it killed.
        /// </summary>
        public static void Kill(object target) => tweens.RemoveAll(t => t.target == target);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, Vector3 to, float duration) =>
            DOTween.To(t, () => t.localScale, v => t.localScale = v, to, duration);

        /// <summary>
        /// The snapping argument is ignored here; in DOTween, true rounds the moved values to whole
        /// numbers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            DOTween.To(t, () => t.localPosition, v => t.localPosition = v, to, duration);

        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration) =>
            DOTween.To(t, () => t.localEulerAngles, v => t.localEulerAngles = v, to, duration);
    }
}
