// Stand-in for the DOTween tweening library (no registry serves it): the shortcuts the scripts call.
// The engine stand-in advances the tweens each frame; they interpolate linearly, end exactly on their
// end value and then run OnComplete; DOKill stops a target's tweens, completing them first when asked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        internal bool killed;

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static Tween To(Component target, float duration, Action<float> apply)
        {
            Tween tween = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Advances every tween; one whose target is destroyed is dropped.</summary>
        internal static void Step(float deltaTime)
        {
            // Advances tweens linearly by elapsed/duration; DOTween's default ease is OutQuad, so
            // positions and colours mid-tween differ from the library's.
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed || tween.target == null)
                {
                    tween.killed = true;
                    continue;
                }
                tween.elapsed += deltaTime;
                float progress = tween.duration > 0 ? Math.Min(1, tween.elapsed / tween.duration) : 1;
                tween.apply(progress);
                if (progress >= 1)
                {
                    tween.killed = true;
                    tween.onComplete?.Invoke();
                }
            }
            tweens.RemoveAll(tween => tween.killed);
        }

        internal static int Kill(Component target, bool complete)
        {
            List<Tween> ofTarget = tweens.FindAll(tween => tween.target == target && !tween.killed);
            ofTarget.ForEach(tween => tween.killed = true);
            if (complete)
                ofTarget.ForEach(tween => { tween.apply(1); tween.onComplete?.Invoke(); });
            return ofTarget.Count;
        }

        internal static float Lerp(float from, float to, float progress) => progress >= 1 ? to : from + (to - from) * progress;
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.x;
            return DOTween.To(target, duration, progress => target.localPosition.x = DOTween.Lerp(start, endValue, progress));
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = target.localPosition.y;
            return DOTween.To(target, duration, progress => target.localPosition.y = DOTween.Lerp(start, endValue, progress));
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.eulerAngles;
            // Lerps each Euler angle on its own, where DOTween's default rotate mode takes the
            // shortest way round.
            return DOTween.To(target, duration, progress => target.eulerAngles = new Vector3(DOTween.Lerp(start.x, endValue.x, progress), DOTween.Lerp(start.y, endValue.y, progress), DOTween.Lerp(start.z, endValue.z, progress)));
        }

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color start = target.color;
            return DOTween.To(target, duration, progress => target.color = new Color(DOTween.Lerp(start.r, endValue.r, progress), DOTween.Lerp(start.g, endValue.g, progress), DOTween.Lerp(start.b, endValue.b, progress), DOTween.Lerp(start.a, endValue.a, progress)));
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
