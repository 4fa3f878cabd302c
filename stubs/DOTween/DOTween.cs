// Stand-in for the DOTween tweening library: tweens and sequences that run on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// Goto(elapsed) applies the tween at that time; at its end it calls OnComplete once. A tween
    /// whose target was destroyed stops quietly.
    /// </summary>
    public abstract class Tween
    {
        internal float m_Duration;
        internal float m_Elapsed;
        internal bool m_Unscaled;
        internal bool m_AutoKill = true;
        internal bool m_Begun;
        internal bool m_Complete;
        internal Ease m_Ease = Ease.OutQuad;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal TweenCallback m_OnComplete;
        internal UnityEngine.Object m_Target;

        internal abstract void Begin();

        internal abstract void Apply(float elapsed);

        internal virtual float Duration => m_Duration;

        internal void Goto(float elapsed)
        {
            if (m_Complete) return;
            if ((object)m_Target != null && m_Target == null)
            {
                Kill();
                return;
            }
            if (!m_Begun)
            {
                m_Begun = true;
                Begin();
            }
            m_Elapsed = elapsed;
            float total = Duration * m_Loops;
            bool done = m_Loops >= 0 && elapsed >= total;
            Apply(done ? total : elapsed);
            if (done)
            {
                m_Complete = true;
                if (m_AutoKill) Kill();
                if (m_OnComplete != null) m_OnComplete();
            }
        }

        internal void Kill()
        {
            DOTween.s_Tweens.Remove(this);
        }

        /// <summary>
        /// includeDelay is ignored, as tweens here have no delay at all; DOTween's Restart replays
        /// the delay when it is true.
        /// </summary>
        public void Restart(bool includeDelay = true)
        {
            m_Complete = false;
            if (!DOTween.s_Tweens.Contains(this)) DOTween.s_Tweens.Add(this);
            if (m_Begun) Apply(0);
            m_Elapsed = 0;
        }
    }

    public class Tweener : Tween
    {
        Func<Action<float>> m_Begin;
        Action<float> m_Apply;

        /// <summary>
        /// begin reads the start value when the tween first runs and returns what sets the value
        /// for an eased position from 0 to 1.
        /// </summary>
        internal Tweener(Func<Action<float>> begin, float duration, UnityEngine.Object target)
        {
            m_Begin = begin;
            m_Duration = duration;
            m_Target = target;
            DOTween.s_Tweens.Add(this);
        }

        internal override void Begin()
        {
            m_Apply = m_Begin();
        }

        internal override void Apply(float elapsed)
        {
            float t = 1;
            if (m_Duration > 0)
            {
                int loop = (int)(elapsed / m_Duration);
                t = elapsed / m_Duration - loop;
                if (loop > 0 && t == 0 && (m_Loops < 0 || loop >= m_Loops))
                {
                    loop--;
                    t = 1;
                }
                if (m_LoopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            }
            switch (m_Ease)
            {
                case Ease.Linear: break;
                case Ease.InQuad: t = t * t; break;
                default: t = t * (2 - t); break;
            }
            m_Apply(t);
        }
    }

    /// <summary>
    /// Plays its tweens one after another, in the sequence's own update setting; a nested tween's
    /// SetUpdate is ignored.
    /// </summary>
    public class Sequence : Tween
    {
        List<(float start, Tween tween)> m_Items = new List<(float, Tween)>();

        internal Sequence()
        {
            DOTween.s_Tweens.Add(this);
        }

        internal override float Duration
        {
            get
            {
                float end = m_Duration;
                foreach (var item in m_Items) end = Math.Max(end, item.start + item.tween.Duration * Math.Max(item.tween.m_Loops, 1));
                return end;
            }
        }

        public Sequence Append(Tween t)
        {
            DOTween.s_Tweens.Remove(t);
            m_Items.Add((Duration, t));
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            m_Duration = Duration + interval;
            return this;
        }

        internal override void Begin()
        {
        }

        internal override void Apply(float elapsed)
        {
            foreach (var item in m_Items.ToArray())
            {
                if (elapsed >= item.start) item.tween.Goto(elapsed - item.start);
            }
        }
    }

    public static class DOTween
    {
        internal static List<Tween> s_Tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(() =>
            {
                float start = getter();
                return t => setter(start + (endValue - start) * t);
            }, duration, null);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static void KillAll()
        {
            s_Tweens.Clear();
        }

        /// <summary>
        /// As in safe mode, an exception from a tween's setter or callback is logged as a warning
        /// and kills that tween.
        /// </summary>
        internal static void Step(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                try
                {
                    if (s_Tweens.Contains(t)) t.Goto(t.m_Elapsed + (t.m_Unscaled ? unscaledDeltaTime : deltaTime));
                }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: a tween's setter or callback threw and the tween is killed: " + e.Message);
                    t.Kill();
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.m_Loops = loops;
            t.m_LoopType = loopType;
            return t;
        }

        /// <summary>
        /// true: the tween runs in unscaled time, so it goes on while Time.timeScale is 0.
        /// </summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.m_Unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.m_AutoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Float(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            return new Tweener(() =>
            {
                float start = get();
                return t => set(start + (end - start) * t);
            }, duration, target);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, a => target.color.a = a, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Float(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localPosition.x, x => target.localPosition.x = x, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            // Only the x scale is read as the start, and all three axes get one value; DOTween
            // tweens each axis from its own start, so a non-uniform scale behaves differently.
            return Float(target, () => target.localScale.x, s => target.localScale = new Vector3(s, s, s), endValue, duration);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return new Tweener(() =>
            {
                Color s = target.color;
                return t => target.color = new Color(s.r + (endValue.r - s.r) * t, s.g + (endValue.g - s.g) * t, s.b + (endValue.b - s.b) * t, s.a + (endValue.a - s.a) * t);
            }, duration, target);
        }

        /// <summary>
        /// Types the text out from empty, one character after another.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            return new Tweener(() => t => target.text = endValue.Substring(0, (int)Math.Round(endValue.Length * t)), duration, target).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// A tween set up on the object: it scales the transform to endValueV3 over duration from
    /// Start; DORestart plays it again from the scale it started at.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1;
        public Vector3 endValueV3 = Vector3.one;
        Tween m_Tween;

        void Start()
        {
            Vector3 start = transform.localScale;
            Vector3 end = endValueV3;
            m_Tween = new Tweener(() => t => transform.localScale = start + Vector3.Scale(end - start, new Vector3(t, t, t)), duration, this).SetAutoKill(false);
        }

        /// <summary>
        /// fromHere is ignored and the tween always replays from the scale read in Start; in
        /// DOTween Pro, true restarts it from the current value.
        /// </summary>
        public void DORestart(bool fromHere = false)
        {
            if (m_Tween != null) m_Tween.Restart();
        }
    }
}
