using LuaInterface;
using UnityEngine;
using UnityEngine.Events;

namespace garnoNor.UI
{
    /// <summary>
    /// Base of the tween components. Once played, the tween factor runs from 0 to 1 (or back to 0
    /// when played in reverse) over duration seconds, after delay, one step each frame by
    /// Time.deltaTime; each frame the eased factor sets the target. At the end onFinished and the
    /// Lua finish callback are called.
    /// </summary>
    public abstract class Tweener : MonoBehaviour
    {
        public enum Method
        {
            Linear,
            EaseIn,
            EaseOut,
            EaseInOut,
        }

        public Method method = Method.Linear;
        public float delay = 0f;
        public float duration = 1f;
        public UnityEvent onFinished = new UnityEvent();

        // Kept as a double so that summing a frame's steps reaches 1 within float rounding.
        double mFactor;
        float mDelayLeft;
        bool mForward = true;
        bool mPlaying;
        LuaFunction mOnFinishedFunc;
        Transform mTrans;

        public Transform cachedTransform
        {
            get
            {
                if (mTrans == null)
                {
                    mTrans = transform;
                }
                return mTrans;
            }
        }

        /// <summary>
        /// Where the tween is, 0 at from and 1 at to, before easing.
        /// </summary>
        public float tweenFactor
        {
            get { return (float)mFactor; }
            set { mFactor = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Plays toward to (forward) or toward from; a tween that was not playing waits its delay
        /// first.
        /// </summary>
        public void Play(bool forward)
        {
            mForward = forward;
            if (!mPlaying)
            {
                mPlaying = true;
                mDelayLeft = delay;
            }
            enabled = true;
        }

        public void PlayForward()
        {
            Play(true);
        }

        /// <summary>
        /// Rewinds to the start of the last direction played (from, or to when played in reverse),
        /// sets the target there and waits the delay again.
        /// </summary>
        public void ResetToBeginning()
        {
            mFactor = mForward ? 0.0 : 1.0;
            mDelayLeft = delay;
            Sample((float)mFactor);
        }

        /// <summary>
        /// The Lua function called, without arguments, each time the tween ends.
        /// </summary>
        public void SetOnFinishedCallback(LuaFunction func)
        {
            mOnFinishedFunc = func;
        }

        void Update()
        {
            if (!mPlaying)
            {
                return;
            }

            float delta = Time.deltaTime;
            if (mDelayLeft > 0f)
            {
                mDelayLeft -= delta;
                if (mDelayLeft > 0f)
                {
                    return;
                }
                // Only the part of this frame after the delay counts.
                delta = -mDelayLeft;
                mDelayLeft = 0f;
            }

            double step = duration > 0f ? (double)delta / duration : 1.0;
            mFactor += mForward ? step : -step;
            bool finished = mForward ? mFactor >= 1.0 - 1e-6 : mFactor <= 1e-6;
            if (finished)
            {
                mFactor = mForward ? 1.0 : 0.0;
            }
            Sample((float)mFactor);
            if (finished)
            {
                mPlaying = false;
                onFinished.Invoke();
                if (mOnFinishedFunc != null)
                {
                    mOnFinishedFunc.Call();
                }
            }
        }

        void Sample(float factor)
        {
            OnUpdate(Ease(method, factor));
        }

        /// <summary>
        /// The eased factor: 0 at 0 and 1 at 1 exactly, whatever the method.
        /// </summary>
        static float Ease(Method method, float f)
        {
            if (f <= 0f)
            {
                return 0f;
            }
            if (f >= 1f)
            {
                return 1f;
            }
            switch (method)
            {
                case Method.EaseIn:
                    return 1f - Mathf.Cos(f * Mathf.PI * 0.5f);
                case Method.EaseOut:
                    return Mathf.Sin(f * Mathf.PI * 0.5f);
                case Method.EaseInOut:
                    return f - Mathf.Sin(f * Mathf.PI * 2f) / (Mathf.PI * 2f);
                default:
                    return f;
            }
        }

        /// <summary>
        /// Sets the target for an eased factor; the subclasses blend with Lerp, which gives from at 0
        /// and to at 1 exactly.
        /// </summary>
        protected abstract void OnUpdate(float factor);

        protected static float Lerp(float from, float to, float factor)
        {
            return from * (1f - factor) + to * factor;
        }

        protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
        {
            return new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
        }

        /// <summary>
        /// For the subclasses' Begin: the tween of exactly type T on go, added if there is none,
        /// rewound and given the duration; the caller sets from and to, then plays it.
        /// </summary>
        protected static T Prepare<T>(GameObject go, float duration) where T : Tweener
        {
            T comp = null;
            foreach (T t in go.GetComponents<T>())
            {
                if (t.GetType() == typeof(T))
                {
                    comp = t;
                    break;
                }
            }
            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }
            comp.duration = duration;
            comp.mForward = true;
            comp.mFactor = 0.0;
            comp.mPlaying = false;
            return comp;
        }
    }
}
