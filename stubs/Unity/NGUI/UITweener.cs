// Stand-in for NGUI 2.x's tweens: IgnoreTimeScale (real-time delta), UITweener and TweenPosition,
// TweenScale, TweenAlpha. An enabled tween moves its value from `from` to `to` over `duration` seconds of
// real time, then calls onFinished and disables itself (unless onFinished began it again).
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    float mTimeStart;

    protected virtual void OnEnable() { mTimeStart = Time.realtimeSinceStartup; }

    /// <summary>Real seconds since the last call (or since enabled), at most one.</summary>
    protected float UpdateRealTimeDelta()
    {
        float time = Time.realtimeSinceStartup;
        float delta = Mathf.Min(Mathf.Max(0f, time - mTimeStart), 1f);
        mTimeStart = time;
        return delta;
    }
}

public abstract class UITweener : IgnoreTimeScale
{
    public delegate void OnFinished(UITweener tween);

    public float duration = 1f;
    public OnFinished onFinished;

    float mFactor = 0f;

    void Start() { Update(); }

    void Update()
    {
        mFactor += (duration > 0f ? 1f / duration : 1000f) * UpdateRealTimeDelta();
        if (mFactor > 1f)
        {
            mFactor = 1f;
            Sample(1f, true);
            if (onFinished != null) onFinished(this);
            // Off unless onFinished began the tween again.
            if (mFactor == 1f) enabled = false;
        }
        else Sample(mFactor, false);
    }

    void Sample(float factor, bool isFinished) { OnUpdate(factor, isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>The object's tween of type T (added when it has none), restarted from the beginning with
    /// the duration and without onFinished.</summary>
    internal static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }

    /// <summary>A zero duration lands at once, without onFinished.</summary>
    internal void EndAtOnceIfInstant()
    {
        if (duration > 0f) return;
        Sample(1f, true);
        enabled = false;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.transform.localPosition;
        comp.to = pos;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = comp.transform.localScale;
        comp.to = scale;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

/// <summary>Fades the first widget on the object or below it.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float alpha
    {
        get { UIWidget w = GetComponentInChildren<UIWidget>(); return w != null ? w.alpha : 0f; }
        set { UIWidget w = GetComponentInChildren<UIWidget>(); if (w != null) w.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.alpha;
        comp.to = alpha;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}
