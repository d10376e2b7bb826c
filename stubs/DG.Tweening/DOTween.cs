// Stand-in for DOTween: not DOTween, only the members that the game's scripts call. Tweens move
// their value over the frames that EngineLoop steps, and call OnComplete when they end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal TweenCallback onComplete;

        internal Tween() => DOTween.playing.Add(this);

        /// <summary>
        /// Moves the tween on by dt seconds. Below 0 while it runs; else the time left over after its end.
        /// </summary>
        internal abstract float Advance(float dt);

        internal float Run(float dt)
        {
            float left = Advance(dt);
            if (left >= 0)
                onComplete?.Invoke();
            return left;
        }
    }

    public class Tweener : Tween
    {
        readonly float duration;
        // Reads the start value when the tween starts, and gives back what sets the value at a progress.
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float elapsed;

        internal Tweener(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            this.begin = begin;
        }

        internal override float Advance(float dt)
        {
            apply ??= begin();
            elapsed += dt;
            apply(Math.Min(elapsed / duration, 1f));
            return elapsed - duration;
        }
    }

    public class Sequence : Tween
    {
        readonly Queue<Tween> parts = new Queue<Tween>();

        public Sequence Append(Tween tween)
        {
            DOTween.playing.Remove(tween);
            parts.Enqueue(tween);
            return this;
        }

        internal override float Advance(float dt)
        {
            float left = dt;
            while (parts.Count > 0 && (left = parts.Peek().Run(left)) >= 0)
                parts.Dequeue();
            return left;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> playing = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration) =>
            new Tweener(duration, () =>
            {
                Color from = getter();
                return progress => setter(Color.Lerp(from, endValue, progress));
            });

        internal static void Step(float dt)
        {
            foreach (Tween tween in playing.ToArray())
                if (tween.Run(dt) >= 0)
                    playing.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(duration, () =>
            {
                Vector3 from = target.localPosition;
                return progress => target.localPosition = Vector3.Lerp(from, endValue, progress);
            });
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
