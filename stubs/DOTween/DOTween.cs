// Plain stand-in for the DOTween library (DG.Tweening): float tweens with a delay, an ease and two
// callbacks that advance on the engine stand-in's frames (PlayerLoop.afterUpdate), and the
// Transform shortcuts the game calls. Not DOTween's code.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<T>();
    public delegate void DOSetter<T>(T value);
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only Linear and OutQuad; DOTween's Ease has many more curves.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            PlayerLoop.afterUpdate += Step;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            Tweener tweener = new Tweener(getter, setter, endValue, duration);
            tweens.Add(tweener);
            return tweener;
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        static void Step(float deltaTime)
        {
            // A callback may start new tweens; they first move on the next frame.
            foreach (Tween tween in tweens.ToArray())
            {
                if (tweens.Contains(tween))
                {
                    tween.Step(deltaTime);
                }
            }
        }
    }

    public abstract class Tween
    {
        protected float duration;
        protected float delay;
        protected float elapsed;
        protected Ease ease = Ease.OutQuad;
        protected TweenCallback onUpdate;
        protected TweenCallback onComplete;

        public Tween OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Returns Tween, unlike DOTween, whose SetEase, SetDelay, OnUpdate and OnComplete return
        /// the caller's own tween type, so a chain here loses the Tweener type.
        /// </summary>
        public Tween SetEase(Ease value)
        {
            ease = value;
            return this;
        }

        public Tween SetDelay(float value)
        {
            delay = value;
            return this;
        }

        internal abstract void Step(float deltaTime);
    }

    public class Tweener : Tween
    {
        readonly DOGetter<float> getter;
        readonly DOSetter<float> setter;
        readonly float endValue;
        float startValue;
        bool started;
        // Set for a transform tween: once it is destroyed the tween is dropped.
        internal UnityEngine.Object target;

        internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Step(float deltaTime)
        {
            if (!ReferenceEquals(target, null) && !target)
            {
                DOTween.Remove(this);
                return;
            }
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                startValue = getter();
            }
            float t = duration > 0f ? (elapsed - delay) / duration : 1f;
            bool done = t >= 1f;
            if (done)
            {
                setter(endValue);
            }
            else
            {
                if (ease == Ease.OutQuad)
                {
                    t = t * (2f - t);
                }
                setter(startValue + (endValue - startValue) * t);
            }
            if (onUpdate != null)
            {
                onUpdate();
            }
            if (done)
            {
                DOTween.Remove(this);
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Move(target, true, endValue, duration);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return Move(target, false, endValue, duration);
        }

        // Tweens localPosition.y when isY, else localPosition.z.
        static Tweener Move(Transform target, bool isY, float endValue, float duration)
        {
            Tweener tweener = DOTween.To(() => isY ? target.localPosition.y : target.localPosition.z, v =>
            {
                Vector3 p = target.localPosition;
                if (isY)
                {
                    p.y = v;
                }
                else
                {
                    p.z = v;
                }
                target.localPosition = p;
            }, endValue, duration);
            tweener.target = target;
            return tweener;
        }
    }
}
