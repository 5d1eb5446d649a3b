// Stands in for DOTween (DG.Tweening): a small working tween engine with only the members the game calls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, Linear, InQuad, InExpo, OutExpo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D }

    public class Tween
    {
        internal Component target;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, started, alive = true;
        internal TweenCallback onStart, onComplete;
        System.Action begin, finish;
        System.Action<float> apply;

        /// <summary>begin reads the start value, apply sets the value at eased progress p, finish assigns the end value.</summary>
        internal static Tween Make(Component target, float duration, System.Action begin, System.Action<float> apply, System.Action finish)
        {
            Tween t = new Tween { target = target, duration = duration, begin = begin, apply = apply, finish = finish };
            TweenRunner.Get().tweens.Add(t);
            return t;
        }

        public Tween SetEase(Ease e) { ease = e; return this; }
        public Tween SetDelay(float d) { delay = d; return this; }
        public Tween SetLoops(int n) { loops = n < 0 ? -1 : n == 0 ? 1 : n; return this; }
        public Tween SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tween OnStart(TweenCallback cb) { onStart = cb; return this; }
        public Tween OnComplete(TweenCallback cb) { onComplete = cb; return this; }
        public YieldInstruction WaitForCompletion() { return new TweenWait(this); }

        internal void Step()
        {
            if (!alive) return;
            if (target == null) { alive = false; return; }
            float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (!started)
            {
                delay -= dt;
                if (delay > 0) return;
                dt = -delay;
                started = true;
                begin();
                if (onStart != null) Host.Safe(onStart.Invoke);
                if (!alive || target == null) { alive = false; return; }
            }
            elapsed += dt;
            // The tolerance absorbs float drift in summed frame times, as the engine's own timers do.
            if (loops >= 0 && elapsed >= duration * loops - 1e-4f) Complete(true);
            else apply(Eased(duration > 0 ? elapsed % duration / duration : 1f));
        }

        internal void Complete(bool callbacks)
        {
            if (!started) { started = true; begin(); }
            finish();
            alive = false;
            if (callbacks && onComplete != null) Host.Safe(onComplete.Invoke);
        }

        float Eased(float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InQuad: return p * p;
                case Ease.InExpo: return p == 0 ? 0 : System.MathF.Pow(2, 10 * (p - 1));
                case Ease.OutExpo: return p == 1 ? 1 : 1 - System.MathF.Pow(2, -10 * p);
                default: return p * (2 - p);
            }
        }
    }

    class TweenWait : CustomYieldInstruction
    {
        readonly Tween tween;
        public TweenWait(Tween t) { tween = t; }
        public override bool keepWaiting { get { return tween.alive; } }
    }

    /// <summary>The "[DOTween]" updater: ticks the tweens, in the order they were made, once per frame.</summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        internal readonly List<Tween> tweens = new List<Tween>();

        internal static TweenRunner Get()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            return runner;
        }

        void Update()
        {
            int n = tweens.Count;
            for (int i = 0; i < n; i++) tweens[i].Step();
            tweens.RemoveAll(t => !t.alive);
        }

        /// <summary>Ends the live tweens of target: completes them (to their end value) or just drops them.</summary>
        internal static int End(Component target, bool complete, bool callbacks)
        {
            if (runner == null) return 0;
            List<Tween> list = runner.tweens;
            int n = list.Count, count = 0;
            for (int i = 0; i < n; i++)
            {
                Tween t = list[i];
                if (!t.alive || !ReferenceEquals(t.target, target)) continue;
                count++;
                if (complete) t.Complete(callbacks);
                else t.alive = false;
            }
            return count;
        }
    }

    public static class ShortcutExtensions
    {
        static float L(float a, float b, float p) { return a + (b - a) * p; }

        static float Turn(float from, float to)
        {
            float d = (to - from) % 360f;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }

        static Vector3 Turn(Vector3 from, Vector3 to) { return new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z)); }

        public static Tween DOMove(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3);
            return Tween.Make(t, duration, () => s = t.position, p => t.position = Vector3.Lerp(s, end, p), () => t.position = end);
        }

        public static Tween DOLocalMove(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3);
            return Tween.Make(t, duration, () => s = t.localPosition, p => t.localPosition = Vector3.Lerp(s, end, p), () => t.localPosition = end);
        }

        /// <summary>Tweens one axis (0 x, 1 y, 2 z) of a vector property and leaves the others as they are.</summary>
        static Tween Axis(Transform t, int axis, float end, float duration, System.Func<Vector3> get, System.Action<Vector3> set)
        {
            float s = 0;
            System.Action<float> to = f => { Vector3 v = get(); if (axis == 0) v.x = f; else if (axis == 1) v.y = f; else v.z = f; set(v); };
            return Tween.Make(t, duration, () => { Vector3 v = get(); s = axis == 0 ? v.x : axis == 1 ? v.y : v.z; }, p => to(L(s, end, p)), () => to(end));
        }

        public static Tween DOLocalMoveX(this Transform t, float end, float duration) { return Axis(t, 0, end, duration, () => t.localPosition, v => t.localPosition = v); }
        public static Tween DOLocalMoveY(this Transform t, float end, float duration) { return Axis(t, 1, end, duration, () => t.localPosition, v => t.localPosition = v); }
        public static Tween DOLocalMoveZ(this Transform t, float end, float duration) { return Axis(t, 2, end, duration, () => t.localPosition, v => t.localPosition = v); }

        public static Tween DORotate(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3), d = default(Vector3);
            return Tween.Make(t, duration, () => { s = t.eulerAngles; d = Turn(s, end); },
                p => t.eulerAngles = s + d * p, () => t.eulerAngles = end);
        }

        public static Tween DOLocalRotate(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3), d = default(Vector3);
            return Tween.Make(t, duration, () => { s = t.localEulerAngles; d = Turn(s, end); },
                p => t.localEulerAngles = s + d * p, () => t.localEulerAngles = end);
        }

        public static Tween DOLocalRotateQuaternion(this Transform t, Quaternion end, float duration)
        {
            Quaternion s = default(Quaternion);
            return Tween.Make(t, duration, () => s = t.localRotation, p => t.localRotation = Quaternion.Lerp(s, end, p), () => t.localRotation = end);
        }

        public static Tween DOScale(this Transform t, float end, float duration) { return t.DOScale(new Vector3(end, end, end), duration); }

        public static Tween DOScale(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3);
            return Tween.Make(t, duration, () => s = t.localScale, p => t.localScale = Vector3.Lerp(s, end, p), () => t.localScale = end);
        }

        public static Tween DOScaleX(this Transform t, float end, float duration) { return Axis(t, 0, end, duration, () => t.localScale, v => t.localScale = v); }
        public static Tween DOScaleY(this Transform t, float end, float duration) { return Axis(t, 1, end, duration, () => t.localScale, v => t.localScale = v); }

        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are ignored in this stub, so a CatmullRom
        /// path still moves in straight lines between waypoints. DOTween instead bends a CatmullRom
        /// path into a curve through the points.
        /// </summary>
        public static Tween DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            return Path(t, path, duration, () => t.position, v => t.position = v);
        }

        /// <summary>
        /// As with DOPath, every argument after duration is ignored here, and the object always
        /// follows straight segments.
        /// </summary>
        public static Tween DOLocalPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            return Path(t, path, duration, () => t.localPosition, v => t.localPosition = v);
        }

        /// <summary>Piecewise linear by length from the start position through every waypoint.</summary>
        static Tween Path(Transform t, Vector3[] path, float duration, System.Func<Vector3> get, System.Action<Vector3> set)
        {
            Vector3[] wps = (Vector3[])path.Clone();
            Vector3[] pts = null;
            float[] acc = null;
            return Tween.Make(t, duration, () =>
            {
                pts = new Vector3[wps.Length + 1];
                acc = new float[wps.Length + 1];
                pts[0] = get();
                for (int i = 0; i < wps.Length; i++)
                {
                    pts[i + 1] = wps[i];
                    acc[i + 1] = acc[i] + Vector3.Distance(pts[i], wps[i]);
                }
            }, p =>
            {
                float total = acc[acc.Length - 1], d = total * p;
                int i = 1;
                while (i < acc.Length - 1 && acc[i] < d) i++;
                if (i >= pts.Length) return;
                float seg = acc[i] - acc[i - 1];
                set(Vector3.Lerp(pts[i - 1], pts[i], seg > 0 ? (d - acc[i - 1]) / seg : 1));
            }, () => { if (wps.Length > 0) set(wps[wps.Length - 1]); });
        }

        /// <summary>
        /// randomness and snapping are ignored in this stub. The shake swings back and forth along
        /// one random direction chosen at start, unlike DOTween, which changes the shake direction
        /// on each vibration.
        /// </summary>
        public static Tween DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90,
            bool snapping = false, bool fadeOut = true)
        {
            return t.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);
        }

        public static Tween DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90,
            bool snapping = false, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato, fadeOut, () => t.localPosition, v => t.localPosition = v);
        }

        /// <summary>
        /// randomness is ignored here too, and the rotation shakes along a single fixed axis mix
        /// rather than a new direction on each vibration as in DOTween.
        /// </summary>
        public static Tween DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato, fadeOut, () => t.localEulerAngles, v => t.localEulerAngles = v);
        }

        /// <summary>
        /// Like the other shakes in this stub, randomness has no effect and one direction is used
        /// for the whole tween.
        /// </summary>
        public static Tween DOShakeScale(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato, fadeOut, () => t.localScale, v => t.localScale = v);
        }

        /// <summary>Offsets the start value along one random direction, oscillating; ends on the start value.</summary>
        static Tween Shake(Transform t, float duration, Vector3 strength, int vibrato, bool fadeOut, System.Func<Vector3> get, System.Action<Vector3> set)
        {
            Vector3 s = default(Vector3), dir = default(Vector3);
            return Tween.Make(t, duration, () =>
            {
                s = get();
                dir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
                float m = System.MathF.Sqrt(dir.x * dir.x + dir.y * dir.y + dir.z * dir.z);
                dir = m > 0.0001f ? dir / m : new Vector3(1, 0, 0);
            }, p =>
            {
                float k = System.MathF.Sin(2 * System.MathF.PI * vibrato * p) * (fadeOut ? 1 - p : 1);
                set(s + Vector3.Scale(strength, dir) * k);
            }, () => set(s));
        }

        public static Tween DOAnchorPosY(this RectTransform t, float end, float duration)
        {
            float s = 0;
            return Tween.Make(t, duration, () => s = t.anchoredPosition.y,
                p => { Vector2 v = t.anchoredPosition; v.y = L(s, end, p); t.anchoredPosition = v; },
                () => { Vector2 v = t.anchoredPosition; v.y = end; t.anchoredPosition = v; });
        }

        public static Tween DOSizeDelta(this RectTransform t, Vector2 end, float duration)
        {
            Vector2 s = default(Vector2);
            return Tween.Make(t, duration, () => s = t.sizeDelta,
                p => t.sizeDelta = new Vector2(L(s.x, end.x, p), L(s.y, end.y, p)), () => t.sizeDelta = end);
        }

        public static Tween DOFade(this Image img, float end, float duration)
        {
            float s = 0;
            return Tween.Make(img, duration, () => s = img.color.a,
                p => { Color c = img.color; c.a = L(s, end, p); img.color = c; },
                () => { Color c = img.color; c.a = end; img.color = c; });
        }

        public static Tween DOFillAmount(this Image img, float end, float duration)
        {
            float s = 0;
            return Tween.Make(img, duration, () => s = img.fillAmount, p => img.fillAmount = L(s, end, p), () => img.fillAmount = end);
        }

        public static Tween DOFade(this CanvasGroup g, float end, float duration)
        {
            float s = 0;
            return Tween.Make(g, duration, () => s = g.alpha, p => g.alpha = L(s, end, p), () => g.alpha = end);
        }

        public static Tween DOText(this Text text, string end, float duration)
        {
            end = end ?? "";
            return Tween.Make(text, duration, () => { },
                p => text.text = end.Substring(0, System.Math.Clamp((int)System.Math.Round(end.Length * p, System.MidpointRounding.AwayFromZero), 0, end.Length)),
                () => text.text = end);
        }

        public static Tween DOValue(this Slider slider, float end, float duration)
        {
            float s = 0;
            return Tween.Make(slider, duration, () => s = slider.value, p => slider.value = L(s, end, p), () => slider.value = end);
        }

        public static Tween DOFade(this AudioSource a, float end, float duration)
        {
            float s = 0;
            return Tween.Make(a, duration, () => s = a.volume, p => a.volume = L(s, end, p), () => a.volume = end);
        }

        public static int DOKill(this Component target, bool complete = false) { return TweenRunner.End(target, complete, true); }
        public static int DOComplete(this Component target, bool withCallbacks = false) { return TweenRunner.End(target, true, withCallbacks); }
    }
}
