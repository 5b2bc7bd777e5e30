// Stand-in for DOTween, so the scripts run without it: tweens of a transform's position and rotation.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// DOTween has many more eases; here any ease but Linear runs as OutQuad, t(2−t), so halfway
    /// through the time a tween is three quarters of the way.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        Linear
    }

    public delegate void TweenCallback();

    /// <summary>
    /// A value moving from where it was to an end over a duration.
    /// </summary>
    public class Tweener
    {
        internal Component target;
        internal Vector3 from, to;
        internal Action<Vector3> apply;
        internal float duration;
        internal double elapsed;
        internal Ease ease;
        internal TweenCallback complete;

        public Tweener SetEase(Ease value)
        {
            ease = value;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }
    }

    /// <summary>
    /// The tweens on transforms, advanced each frame by a runner object of the scene.
    /// </summary>
    public static class ShortcutExtensions
    {
        static Runner runner;

        /// <summary>
        /// From is read when the tween is made, whereas DOTween reads it when the tween first
        /// updates.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 to, float duration) => Add(target, target.position, to, v => target.position = v, duration);

        public static Tweener DORotate(this Transform target, Vector3 to, float duration) => Add(target, target.eulerAngles, to, v => target.eulerAngles = v, duration);

        public static Tweener DOLocalMoveX(this Transform target, float to, float duration)
        {
            var from = target.localPosition;
            return Add(target, from, new Vector3(to, from.y, from.z), v => target.localPosition = v, duration);
        }

        public static void DOKill(this Component target) => runner?.tweens.RemoveAll(t => t.target == target);

        static Tweener Add(Component target, Vector3 from, Vector3 to, Action<Vector3> apply, float duration)
        {
            if (!runner)
            {
                runner = new GameObject("[DOTween]").AddComponent<Runner>();
            }
            var tween = new Tweener { target = target, from = from, to = to, apply = apply, duration = duration };
            runner.tweens.Add(tween);
            return tween;
        }

        /// <summary>
        /// Advances the tweens; a finished one calls its OnComplete.
        /// </summary>
        class Runner : MonoBehaviour
        {
            internal readonly List<Tweener> tweens = new List<Tweener>();

            void Update()
            {
                foreach (var tween in tweens.ToArray())
                {
                    var t = (float)Math.Min(1, (tween.elapsed += Time.deltaTime) / tween.duration);
                    if (!tween.target)
                    {
                        tweens.Remove(tween);
                        continue;
                    }
                    tween.apply(Vector3.Lerp(tween.from, tween.to, tween.ease == Ease.Linear ? t : t * (2 - t)));
                    if (t >= 1)
                    {
                        tweens.Remove(tween);
                        tween.complete?.Invoke();
                    }
                }
            }
        }
    }
}
