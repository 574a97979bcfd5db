// Stand-in for the LeanTween package's LTDescr and TweenAction (LeanTween can't be had here): one
// running tween, written from TweenThis's calls. HostTweens.cs advances it every frame.
using System;
using UnityEngine;

public enum TweenAction
{
    ALPHA, ALPHA_VERTEX, CALLBACK, CALLBACK_COLOR, CANVASGROUP_ALPHA, CANVAS_ALPHA, CANVAS_COLOR,
    CANVAS_MOVE, CANVAS_MOVE_X, CANVAS_MOVE_Y, CANVAS_MOVE_Z, CANVAS_ROTATEAROUND, CANVAS_ROTATEAROUND_LOCAL,
    CANVAS_SCALE, COLOR, MOVE, MOVE_LOCAL, MOVE_LOCAL_X, MOVE_LOCAL_Y, MOVE_LOCAL_Z, MOVE_SPLINE,
    MOVE_SPLINE_LOCAL, MOVE_X, MOVE_Y, MOVE_Z, ROTATE_AROUND_LOCAL, ROTATE_LOCAL, ROTATE_X, ROTATE_Y,
    ROTATE_Z, SCALE, SCALE_X, SCALE_Y, SCALE_Z, TEXT_COLOR, VALUE3
}

public class LTDescr
{
    public readonly TweenAction type;
    public readonly int uniqueId;

    internal readonly GameObject go;
    internal readonly float time;
    internal float delay;
    internal double passed;             // seconds run so far, delay included
    internal bool started, paused, done;
    internal AnimationCurve ease;
    internal Action onComplete;
    internal Delegate onUpdate;         // the value tweens' per-frame call
    internal bool orientToPath;
    internal Action start;              // reads the from value when the delay ends
    internal Action<float> apply;       // sets the value for an eased ratio

    internal LTDescr(GameObject go, TweenAction type, int uniqueId, float time, Action start, Action<float> apply)
    {
        this.go = go;
        this.type = type;
        this.uniqueId = uniqueId;
        this.time = time;
        this.start = start;
        this.apply = apply;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(AnimationCurve ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public LTDescr setOnUpdate(Action<Vector2> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public LTDescr setOnUpdate(Action<Vector3> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public LTDescr setOnUpdate(Action<Color> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public LTDescr setOrientToPath(bool orientToPath)
    {
        this.orientToPath = orientToPath;
        return this;
    }

    // The ease's value at ratio t, unclamped (no ease: linear).
    internal float Eased(float t)
    {
        return ease == null ? t : ease.Evaluate(t);
    }
}
