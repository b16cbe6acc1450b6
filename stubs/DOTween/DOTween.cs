// Stand-in for the DOTween tween library (DG.Tweening): only the tweens, settings and controls that the
// game's scripts call, stepped each fixed step by a component of its own. It is not the library; see
// README.md.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Yoyo }

    public enum Ease { Linear, OutQuad }

    public enum PathType { CatmullRom }

    public enum PathMode { TopDown2D }

    public enum UpdateType { Fixed }

    public enum RotateMode { LocalAxisAdd }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal readonly object target;
        readonly float duration;
        readonly Func<Tweener, Action<float>> begin;
        Action<float> apply;
        float elapsed;
        int loops = 1;
        bool yoyo;
        Ease ease = Ease.OutQuad;
        internal bool relative, isPlaying = true;
        TweenCallback onComplete;

        internal Tweener(object target, float duration, Func<Tweener, Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            TweenRunner.Tweens.Add(this);
        }

        public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; yoyo = loopType == LoopType.Yoyo; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }

        /// <summary>
        /// The host runs fixed steps only, so every tween is stepped with them.
        /// </summary>
        public Tweener SetUpdate(UpdateType updateType) { return this; }
        public Tweener SetRelative(bool isRelative) { relative = isRelative; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>
        /// Start values are taken on the first step; a complete tween is dropped before its
        /// OnComplete runs.
        /// </summary>
        internal void Step(float dt)
        {
            if (apply == null) apply = begin(this);
            elapsed += dt;
            int loop = Math.Min((int)(elapsed / duration), loops - 1);
            float t = Math.Min(1f, (elapsed - loop * duration) / duration);
            if (yoyo && loop % 2 == 1) t = 1f - t;
            apply(ease == Ease.OutQuad ? t * (2f - t) : t);
            if (elapsed < duration * loops) return;
            TweenRunner.Tweens.Remove(this);
            if (onComplete != null) onComplete();
        }
    }

    /// <summary>
    /// The stand-in's own component, made on first use, that steps the tweens.
    /// </summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static List<Tweener> Tweens
        {
            get
            {
                if (instance == null) instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
                return instance.tweens;
            }
        }

        void FixedUpdate()
        {
            foreach (Tweener t in tweens.ToArray())
                if (t.isPlaying && tweens.Contains(t)) t.Step(Time.deltaTime);
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Drops the target's tweens without completing them.
        /// </summary>
        public static int Kill(object target, bool complete = false)
        {
            return TweenRunner.Tweens.RemoveAll(t => t.target == target);
        }

        public static int Pause(object target) { return SetPlaying(target, false); }
        public static int Play(object target) { return SetPlaying(target, true); }

        public static bool IsTweening(object target)
        {
            return TweenRunner.Tweens.Exists(t => t.target == target);
        }

        static int SetPlaying(object target, bool playing)
        {
            List<Tweener> found = TweenRunner.Tweens.FindAll(t => t.target == target);
            found.ForEach(t => t.isPlaying = playing);
            return found.Count;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(t, duration, tw =>
            {
                Vector3 from = t.position, to = tw.relative ? from + endValue : endValue;
                return p => t.position = from + (to - from) * p;
            });
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(t, duration, tw =>
            {
                Vector3 from = t.localPosition, to = tw.relative ? from + endValue : endValue;
                return p => t.localPosition = from + (to - from) * p;
            });
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, duration, tw =>
            {
                float from = t.localPosition.x, to = tw.relative ? from + endValue : endValue;
                return p => t.localPosition = new Vector3(from + (to - from) * p, t.localPosition.y, t.localPosition.z);
            });
        }

        /// <summary>
        /// Moves through the points in straight lines from where the target is, at an even speed
        /// along the whole path; the path type, mode, resolution and gizmo colour change nothing.
        /// </summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor)
        {
            return new Tweener(t, duration, tw =>
            {
                List<Vector3> points = new List<Vector3> { t.position };
                points.AddRange(path);
                float length = 0;
                for (int i = 1; i < points.Count; i++) length += (points[i] - points[i - 1]).magnitude;
                return p =>
                {
                    float left = p * length;
                    for (int i = 1; i < points.Count; i++)
                    {
                        float segment = (points[i] - points[i - 1]).magnitude;
                        if (left <= segment || i == points.Count - 1)
                        {
                            t.position = points[i - 1] + (points[i] - points[i - 1]) * (segment > 0 ? Math.Min(1f, left / segment) : 1f);
                            return;
                        }
                        left -= segment;
                    }
                };
            });
        }

        /// <summary>
        /// Adds the angles to the local rotation it had when the tween was made.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion from = t.localRotation;
            return new Tweener(t, duration, tw => p => t.localRotation = from * Quaternion.Euler(endValue * p));
        }

        public static int DOKill(this Transform t) { return DOTween.Kill(t); }
        public static int DOPause(this Transform t) { return DOTween.Pause(t); }
        public static int DOPlay(this Transform t) { return DOTween.Play(t); }
    }
}
