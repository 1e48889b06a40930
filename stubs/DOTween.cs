// Replacement for DOTween and DOTween Pro (DG.Tweening, no registry serves them): a small working tween
// library written from what the game's scripts call. Tweens run on the engine stand-in's frames;
// every ease is plain linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InBack, OutBack, OutSine, OutBounce }

    public delegate void TweenCallback();

    public class Tween
    {
        internal static List<Tween> running = new List<Tween>();
        internal bool paused, killed;
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> set;
        float delay, elapsed;
        TweenCallback onComplete, onUpdate;

        // begin runs when the tween starts, after its delay, and returns the setter of progress 0..1.
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            running.Add(this);
        }

        /// <summary>
        /// The ease is ignored, so every tween here runs linear, while DOTween applies the chosen
        /// ease and uses OutQuad when none is set.
        /// </summary>
        public Tween SetEase(Ease ease) => this;
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween OnUpdate(TweenCallback action) { onUpdate = action; return this; }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
                if (t.Step(deltaTime))
                    running.Remove(t);
        }

        internal static int Pause(UnityEngine.Object target)
        {
            List<Tween> found = running.FindAll(t => t.target == target);
            found.ForEach(t => t.paused = true);
            return found.Count;
        }

        // True once the tween is over: ended, killed, or its target destroyed.
        bool Step(float deltaTime)
        {
            if (killed || !target) return true;
            if (paused) return false;
            elapsed += deltaTime;
            if (elapsed < delay) return false;
            if (set == null) set = begin();
            float progress = duration > 0 ? Math.Min(1, (elapsed - delay) / duration) : 1;
            set(progress);
            onUpdate?.Invoke();
            if (progress < 1) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        // pick keeps the axes a shortcut tweens from the lerped value and the rest as they are now,
        // so an X tween and a Y tween on one transform run side by side.
        static readonly Func<Vector3, Vector3, Vector3> All = (c, v) => v, X = (c, v) => new Vector3(v.x, c.y, c.z), Y = (c, v) => new Vector3(c.x, v.y, c.z);

        static Tween To(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end, Func<Vector3, Vector3, Vector3> pick)
            => new Tween(t, duration, () => { Vector3 a = get(); return p => set(pick(get(), Vector3.Lerp(a, end, p))); });

        static Tween Move(Transform t, float duration, Vector3 end, Func<Vector3, Vector3, Vector3> pick) => To(t, duration, () => t.position, v => t.position = v, end, pick);
        static Tween LocalMove(Transform t, float duration, Vector3 end, Func<Vector3, Vector3, Vector3> pick) => To(t, duration, () => t.localPosition, v => t.localPosition = v, end, pick);
        static Tween Scale(Transform t, float duration, Vector3 end, Func<Vector3, Vector3, Vector3> pick) => To(t, duration, () => t.localScale, v => t.localScale = v, end, pick);

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration) => Move(t, duration, endValue, All);
        public static Tween DOMoveX(this Transform t, float endValue, float duration) => Move(t, duration, new Vector3(endValue, 0), X);
        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration) => LocalMove(t, duration, endValue, All);
        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration) => LocalMove(t, duration, new Vector3(endValue, 0), X);
        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration) => LocalMove(t, duration, new Vector3(0, endValue), Y);
        public static Tween DOScale(this Transform t, Vector3 endValue, float duration) => Scale(t, duration, endValue, All);
        public static Tween DOScale(this Transform t, float endValue, float duration) => Scale(t, duration, new Vector3(endValue, endValue, endValue), All);
        public static Tween DOScaleX(this Transform t, float endValue, float duration) => Scale(t, duration, new Vector3(endValue, 0), X);
        public static Tween DOScaleY(this Transform t, float endValue, float duration) => Scale(t, duration, new Vector3(0, endValue), Y);

        // Hops numJumps times, jumpPower high, and lands on endValue.
        public static Tween DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
            => new Tween(t, duration, () =>
            {
                // The snapping argument is ignored in this stub, while DOTween rounds the tweened
                // values to whole numbers when it is true.
                Vector3 a = t.localPosition;
                return p =>
                {
                    float h = p * numJumps % 1;
                    t.localPosition = Vector3.Lerp(a, endValue, p) + Vector3.up * (jumpPower * 4 * h * (1 - h));
                };
            });

        public static Tween DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration)
            => new Tween(t, duration, () => { Quaternion a = t.localRotation; return p => t.localRotation = Quaternion.Lerp(a, endValue, p); });

        public static Tween DOFade(this SpriteRenderer r, float endValue, float duration)
            => new Tween(r, duration, () =>
            {
                Color a = r.color;
                return p => r.color = new Color(a.r, a.g, a.b, Mathf.Lerp(a.a, endValue, p));
            });

        public static int DOPause(this Transform t) => Tween.Pause(t);
    }

    // DOTween Pro's inspector animation, here a local move: the inspector sets id, endValue and duration.
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id;
        public Vector3 endValue;
        public float duration = 1;
        Vector3 start;
        Tween tween;

        void Awake()
        {
            start = transform.localPosition;
        }

        public void DOPlayById(string id)
        {
            foreach (DOTweenAnimation a in gameObject.GetComponents<DOTweenAnimation>())
                if (a.id == id)
                    a.tween = transform.DOLocalMove(a.endValue, a.duration);
        }

        public void DORewind()
        {
            foreach (DOTweenAnimation a in gameObject.GetComponents<DOTweenAnimation>())
            {
                if (a.tween != null) a.tween.killed = true;
                transform.localPosition = a.start;
            }
        }
    }

    // DOTween Pro's path: moves through the waypoints over duration, in equal times per leg.
    public class DOTweenPath : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float duration = 1;
        Tween tween;

        void Awake()
        {
            tween = new Tween(transform, duration, () =>
            {
                Vector3 a = transform.position;
                return p =>
                {
                    float leg = p * waypoints.Length;
                    int i = Math.Min((int)leg, waypoints.Length - 1);
                    transform.position = Vector3.Lerp(i == 0 ? a : waypoints[i - 1], waypoints[i], leg - i);
                };
            });
        }

        public Tween GetTween() => tween;
    }
}

// The scripts import these two namespaces but use nothing in them.
namespace DG.Tweening.Core { class Placeholder { } }
namespace DG.Tweening.Plugins.Options { class Placeholder { } }
