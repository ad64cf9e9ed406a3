// Stand-in for DOTween (DG.Tweening): DOFade on a CanvasGroup fades its alpha over game time
// (Time.deltaTime, scaled by Time.timeScale) and then runs OnComplete; a tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> Running = new List<Tweener>();
        private CanvasGroup Target;
        private float From, To, Duration, Elapsed;
        private TweenCallback Complete;

        internal Tweener(CanvasGroup target, float to, float duration)
        {
            (Target, From, To, Duration) = (target, target.alpha, to, duration);
            Running.Add(this);
        }

        public Tweener OnComplete(TweenCallback action)
        {
            Complete = action;
            return this;
        }

        internal static void StepAll()
        {
            foreach (var tween in Running.ToArray())
            {
                if (tween.Target == null) { Running.Remove(tween); continue; }
                tween.Elapsed += Time.deltaTime;
                tween.Target.alpha = tween.From + (tween.To - tween.From) * Math.Min(1, tween.Elapsed / tween.Duration);
                if (tween.Elapsed < tween.Duration) continue;
                Running.Remove(tween);
                tween.Complete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) => new Tweener(target, endValue, duration);
    }
}
