// Stand-in for the DOTween plug-in, written from this project's callers.
// The engine's Host ticks it once a frame through DOTween.ManualUpdate.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // OutQuad comes first so it is the default ease.
    public enum Ease
    {
        OutQuad,
        Linear,
        OutExpo
    }

    public enum LoopType
    {
        Restart
    }

    // A bare Tween only waits (DOVirtual.DelayedCall); Tweener and Sequence move things.
    public class Tween
    {
        public object id;
        public UnityEngine.Object target;
        public float duration;
        public float elapsed;
        public Ease ease;
        public int loops = 1; // -1 repeats forever
        public int completedLoops;
        public bool isIndependentUpdate;
        public bool isRelative;
        public bool started;
        public bool killed;
        public TweenCallback onComplete;

        // Runs at the first update: takes the start value.
        protected virtual void Startup()
        {
        }

        // Runs when a new loop begins.
        protected virtual void Rewind()
        {
        }

        // Sets the target at eased progress t (0 to 1).
        public virtual void Apply(float t)
        {
        }

        // True when the target was there and has been destroyed.
        public virtual bool TargetGone()
        {
            return (object)target != null && target == null;
        }

        // Advances by dt; returns the time left over once the last loop ends, or -1 while running.
        public float Step(float dt)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed += dt;
            while (elapsed >= duration)
            {
                Apply(1);
                completedLoops++;
                if (loops >= 0 && completedLoops >= loops)
                {
                    killed = true; // first, so a callback that throws does not run again
                    if (onComplete != null)
                        onComplete();
                    return elapsed - duration;
                }
                elapsed -= duration;
                Rewind();
                if (duration <= 0)
                    return -1;
            }
            Apply(Evaluate(ease, elapsed / duration));
            return -1;
        }

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutExpo:
                    return 1 - (float)Math.Pow(2, -10 * t);
                default:
                    return t * (2 - t);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    // Moves a value from its start to endValue through a getter and a setter.
    public class Tweener<T> : Tweener
    {
        public Func<T> getter;
        public Action<T> setter;
        public Func<T, T, float, T> lerp;
        public Func<T, T, T> add;
        public T startValue;
        public T endValue;
        T to;

        protected override void Startup()
        {
            startValue = getter();
            to = isRelative ? add(startValue, endValue) : endValue;
        }

        public override void Apply(float t)
        {
            setter(t >= 1 ? to : lerp(startValue, to, t));
        }
    }

    // Plays its children one after another; each child takes its start value when its turn comes.
    public class Sequence : Tween
    {
        public List<Tween> children = new List<Tween>();
        int index;
        float played;

        public Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            children.Add(t);
            duration += t.duration;
            return this;
        }

        protected override void Rewind()
        {
            foreach (Tween c in children)
            {
                c.started = false;
                c.elapsed = 0;
                c.completedLoops = 0;
            }
            index = 0;
            played = 0;
        }

        public override void Apply(float t)
        {
            // At the end every child left is run to its end.
            float dt = t >= 1 ? float.PositiveInfinity : t * duration - played;
            played = t * duration;
            while (index < children.Count && (dt = children[index].Step(dt)) >= 0)
                index++;
        }

        public override bool TargetGone()
        {
            return children.Exists(c => c.TargetGone());
        }
    }

    public static class DOTween
    {
        // The running tweens (a sequence's children are driven by their sequence instead).
        public static List<Tween> tweens = new List<Tween>();

        public static T Add<T>(T t) where T : Tween
        {
            tweens.Add(t);
            return t;
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        // Removes every tween with this id; their callbacks never run.
        public static void Kill(object id)
        {
            foreach (Tween t in tweens)
            {
                if (object.Equals(t.id, id))
                    t.killed = true;
            }
            tweens.RemoveAll(t => t.killed);
        }

        // Called by the Host each frame; SetUpdate(true) tweens use unscaled time.
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            // A copy, so callbacks may make or kill tweens.
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed)
                    continue;
                if (t.TargetGone())
                    t.killed = true;
                else
                    t.Step(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            }
            tweens.RemoveAll(t => t.killed);
        }

        // Called by Host.Reset: drops every tween.
        public static void Clear()
        {
            foreach (Tween t in tweens)
                t.killed = true;
            tweens.Clear();
        }
    }

    public static class DOVirtual
    {
        // Waits delay seconds (unscaled unless ignoreTimeScale is false), then calls back.
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tween { duration = delay, onComplete = callback, isIndependentUpdate = ignoreTimeScale });
        }
    }
}
