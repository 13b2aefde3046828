// Stand-in for DOTween (DG.Tweening): tweens on game time with delay, eases, loops and OnComplete,
// advanced once a frame by a component of its own on a hidden object that survives scene loads.
// Only the shortcuts and settings that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutSine, InOutSine, OutQuad, OutBack, OutElastic, InOutElastic, OutBounce }

    public enum RotateMode { Fast }

    public delegate void TweenCallback();

    public class Tween
    {
        internal readonly Component target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float delay, elapsed;
        int loops = 1;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;
        internal bool paused, killed;

        // begin reads the start value when the delay is over and returns what sets the eased value.
        internal Tween(Component target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            TweenRunner.Tweens.Add(this);
        }

        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetLoops(int loops) { this.loops = loops; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal void Restart()
        {
            elapsed = 0;
            paused = false;
            apply?.Invoke(0);
        }

        // False once the tween has completed.
        internal bool Advance(float deltaTime)
        {
            if (paused)
                return true;
            elapsed += deltaTime;
            if (elapsed < delay)
                return true;
            apply ??= begin();
            float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            apply(Easing.Evaluate(ease, t));
            if (t < 1)
                return true;
            if (loops < 0 || --loops > 0)
            {
                elapsed = delay;
                return true;
            }
            onComplete?.Invoke();
            return false;
        }
    }

    static class Easing
    {
        internal static float Evaluate(Ease ease, float k)
        {
            const float c1 = 1.70158f, c3 = c1 + 1, c4 = 2 * MathF.PI / 3, c5 = 2 * MathF.PI / 4.5f, n1 = 7.5625f, d1 = 2.75f;
            switch (ease)
            {
                case Ease.Linear: return k;
                case Ease.OutSine: return MathF.Sin(k * MathF.PI / 2);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * k) - 1) / 2;
                case Ease.OutBack: return 1 + c3 * MathF.Pow(k - 1, 3) + c1 * MathF.Pow(k - 1, 2);
                case Ease.OutElastic: return k <= 0 || k >= 1 ? k : MathF.Pow(2, -10 * k) * MathF.Sin((k * 10 - 0.75f) * c4) + 1;
                case Ease.InOutElastic:
                    if (k <= 0 || k >= 1) return k;
                    return k < 0.5f ? -MathF.Pow(2, 20 * k - 10) * MathF.Sin((20 * k - 11.125f) * c5) / 2 : MathF.Pow(2, -20 * k + 10) * MathF.Sin((20 * k - 11.125f) * c5) / 2 + 1;
                case Ease.OutBounce:
                    if (k < 1 / d1) return n1 * k * k;
                    if (k < 2 / d1) return n1 * (k -= 1.5f / d1) * k + 0.75f;
                    if (k < 2.5f / d1) return n1 * (k -= 2.25f / d1) * k + 0.9375f;
                    return n1 * (k -= 2.625f / d1) * k + 0.984375f;
                default: return 1 - (1 - k) * (1 - k);
            }
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static List<Tween> Tweens
        {
            get
            {
                if (instance == null)
                {
                    var host = new GameObject("[DOTween]");
                    DontDestroyOnLoad(host);
                    instance = host.AddComponent<TweenRunner>();
                }
                return instance.tweens;
            }
        }

        void Update()
        {
            foreach (var tween in tweens.ToList())
                if (!tween.killed && (tween.target == null || !tween.Advance(Time.deltaTime)))
                    tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float k) => a + (b - a) * k;

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tween(target, duration, () => { var from = target.localScale; return k => target.localScale = Lerp(from, endValue, k); });

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new Tween(target, duration, () =>
            {
                var from = target.localPosition;
                return k =>
                {
                    var v = Lerp(from, endValue, k);
                    target.localPosition = snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
                };
            });

        // Parent rotation is not applied in the engine stand-in, so world and local turns are alike.
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOLocalRotate(target, endValue, duration, mode);

        // Fast: the shortest way round.
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tween(target, duration, () =>
            {
                var from = target.localRotation.eulerAngles;
                var turn = new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
                return k => target.localRotation = Quaternion.Euler(Lerp(from, from + turn, k));
            });

        /// <summary>
        /// The randomness and snapping arguments are ignored here, and a single random direction is
        /// chosen when the shake starts. DOTween varies the direction between shakes and rounds
        /// positions when snapping is set.
        /// </summary>
        public static Tween DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            new Tween(target, duration, () =>
            {
                var from = target.localPosition;
                var way = new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f), strength.z * UnityEngine.Random.Range(-1f, 1f));
                return k => target.localPosition = from + way * (MathF.Sin(k * vibrato * 2 * MathF.PI) * (fadeOut ? 1 - k : 1));
            });

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            new Tween(target, duration, () =>
            {
                var from = target.color;
                return k => target.color = new Color(from.r + (endValue.r - from.r) * k, from.g + (endValue.g - from.g) * k, from.b + (endValue.b - from.b) * k, from.a + (endValue.a - from.a) * k);
            });

        // Stops the target's tweens without their OnComplete.
        public static int DOKill(this Component target) =>
            Each(target, t => { t.killed = true; TweenRunner.Tweens.Remove(t); });

        public static int DOPause(this Component target) => Each(target, t => t.paused = true);

        public static int DORestart(this Component target) => Each(target, t => t.Restart());

        static int Each(Component target, Action<Tween> action)
        {
            var found = TweenRunner.Tweens.Where(t => t.target == target).ToList();
            found.ForEach(action);
            return found.Count;
        }
    }
}

namespace DG.Tweening.Core.Enums
{
    // The game only names this namespace in a using.
    internal static class Namespace { }
}
