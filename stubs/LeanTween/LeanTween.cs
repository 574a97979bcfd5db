// Stand-in for the LeanTween package (LeanTween can't be had here): the static calls TweenThis and
// Tweener make, written from those callers. Each call adds one tween (LTDescr) that HostTweens.cs
// advances every frame; "to" is reached over "time" seconds along the ease.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();   // in the order made
    internal static int lastId;

    public static bool isTweening(GameObject go)
    {
        return tweens.Exists(d => ReferenceEquals(d.go, go));
    }

    public static LTDescr[] descriptions(GameObject go)
    {
        return tweens.FindAll(d => ReferenceEquals(d.go, go)).ToArray();
    }

    public static void pause(GameObject go)
    {
        tweens.ForEach(d => d.paused |= ReferenceEquals(d.go, go));
    }

    public static void resume(GameObject go)
    {
        tweens.ForEach(d => d.paused &= !ReferenceEquals(d.go, go));
    }

    // Drops the object's tweens (or the one with this uniqueId) without their completion.
    public static void cancel(GameObject go)
    {
        tweens.FindAll(d => ReferenceEquals(d.go, go)).ForEach(Drop);
    }

    public static void cancel(GameObject go, int uniqueId)
    {
        tweens.FindAll(d => ReferenceEquals(d.go, go) && d.uniqueId == uniqueId).ForEach(Drop);
    }

    internal static void Drop(LTDescr d)
    {
        d.done = true;
        tweens.Remove(d);
    }

    // Colours: the renderer's material (GameObject), the UI Graphic (RectTransform), the TMP text.
    public static LTDescr alpha(GameObject go, float to, float time)
    {
        return Alpha(go, TweenAction.ALPHA, to, time, () => MaterialColor(go), c => MaterialColor(go, c));
    }

    public static LTDescr alphaVertex(GameObject go, float to, float time)
    {
        // Fades the material colour's alpha exactly as alpha does, unlike LeanTween's alphaVertex,
        // which changes the mesh's vertex colours.
        return Alpha(go, TweenAction.ALPHA_VERTEX, to, time, () => MaterialColor(go), c => MaterialColor(go, c));
    }

    public static LTDescr alpha(RectTransform rt, float to, float time)
    {
        GameObject go = rt.gameObject;
        return Alpha(go, TweenAction.CANVAS_ALPHA, to, time, () => GraphicColor(go), c => GraphicColor(go, c));
    }

    public static LTDescr alphaCanvas(CanvasGroup cg, float to, float time)
    {
        return Add(cg.gameObject, TweenAction.CANVASGROUP_ALPHA, time, to, () => cg.alpha, a => cg.alpha = a, Lerp);
    }

    public static LTDescr color(GameObject go, Color to, float time)
    {
        return Add(go, TweenAction.COLOR, time, to, () => MaterialColor(go), c => MaterialColor(go, c), Lerp);
    }

    public static LTDescr color(RectTransform rt, Color to, float time)
    {
        GameObject go = rt.gameObject;
        return Add(go, TweenAction.CANVAS_COLOR, time, to, () => GraphicColor(go), c => GraphicColor(go, c), Lerp);
    }

    public static LTDescr colorText(RectTransform rt, Color to, float time)
    {
        GameObject go = rt.gameObject;
        // Looks for a TMP_Text, where LeanTween's colorText tweens the UnityEngine.UI.Text on the
        // object. An object with only a UI Text reads as white here and takes no colour.
        return Add(go, TweenAction.TEXT_COLOR, time, to, () => TextColor(go), c => TextColor(go, c), Lerp);
    }

    // Positions: world for move (a RectTransform too), local for moveLocal.
    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Transform tr = go.transform;
        return Add(go, TweenAction.MOVE, time, to, () => tr.position, v => tr.position = v, Lerp);
    }

    public static LTDescr moveX(GameObject go, float to, float time)
    {
        return Position(go.transform, TweenAction.MOVE_X, 0, to, time);
    }

    public static LTDescr moveY(GameObject go, float to, float time)
    {
        return Position(go.transform, TweenAction.MOVE_Y, 1, to, time);
    }

    public static LTDescr moveZ(GameObject go, float to, float time)
    {
        return Position(go.transform, TweenAction.MOVE_Z, 2, to, time);
    }

    public static LTDescr move(RectTransform rt, Vector3 to, float time)
    {
        // Tweens the world position, while LeanTween moves a RectTransform by its
        // anchoredPosition3D, so a target given as an anchored position lands elsewhere here
        // unless the two coincide. The same holds for the RectTransform moveX, moveY and moveZ
        // below, which go through Position.
        return Add(rt.gameObject, TweenAction.CANVAS_MOVE, time, to, () => rt.position, v => rt.position = v, Lerp);
    }

    public static LTDescr moveX(RectTransform rt, float to, float time)
    {
        return Position(rt, TweenAction.CANVAS_MOVE_X, 0, to, time);
    }

    public static LTDescr moveY(RectTransform rt, float to, float time)
    {
        return Position(rt, TweenAction.CANVAS_MOVE_Y, 1, to, time);
    }

    public static LTDescr moveZ(RectTransform rt, float to, float time)
    {
        return Position(rt, TweenAction.CANVAS_MOVE_Z, 2, to, time);
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Transform tr = go.transform;
        return Add(go, TweenAction.MOVE_LOCAL, time, to, () => tr.localPosition, v => tr.localPosition = v, Lerp);
    }

    public static LTDescr moveLocalX(GameObject go, float to, float time)
    {
        return LocalPosition(go.transform, TweenAction.MOVE_LOCAL_X, 0, to, time);
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        return LocalPosition(go.transform, TweenAction.MOVE_LOCAL_Y, 1, to, time);
    }

    public static LTDescr moveLocalZ(GameObject go, float to, float time)
    {
        return LocalPosition(go.transform, TweenAction.MOVE_LOCAL_Z, 2, to, time);
    }

    public static LTDescr moveSpline(GameObject go, Vector3[] points, float time)
    {
        return Spline(go, TweenAction.MOVE_SPLINE, points, time, false);
    }

    public static LTDescr moveSplineLocal(GameObject go, Vector3[] points, float time)
    {
        return Spline(go, TweenAction.MOVE_SPLINE_LOCAL, points, time, true);
    }

    // Values: from the given from; each frame's value goes to the setOnUpdate call.
    public static LTDescr value(GameObject go, float from, float to, float time)
    {
        LTDescr d = null;
        return d = Add(go, TweenAction.CALLBACK, time, to, () => from, v => (d.onUpdate as Action<float>)?.Invoke(v), Lerp);
    }

    public static LTDescr value(GameObject go, Vector2 from, Vector2 to, float time)
    {
        LTDescr d = null;
        return d = Add(go, TweenAction.VALUE3, time, to, () => from, v => (d.onUpdate as Action<Vector2>)?.Invoke(v), Lerp);
    }

    public static LTDescr value(GameObject go, Vector3 from, Vector3 to, float time)
    {
        LTDescr d = null;
        return d = Add(go, TweenAction.VALUE3, time, to, () => from, v => (d.onUpdate as Action<Vector3>)?.Invoke(v), Lerp);
    }

    public static LTDescr value(GameObject go, Color from, Color to, float time)
    {
        LTDescr d = null;
        return d = Add(go, TweenAction.CALLBACK_COLOR, time, to, () => from, v => (d.onUpdate as Action<Color>)?.Invoke(v), Lerp);
    }

    // Rotations: a turn of degrees about a local axis, or local euler angles.
    public static LTDescr rotateAroundLocal(GameObject go, Vector3 axis, float degrees, float time)
    {
        return RotateAround(go.transform, TweenAction.ROTATE_AROUND_LOCAL, axis, degrees, time);
    }

    public static LTDescr rotateAroundLocal(RectTransform rt, Vector3 axis, float degrees, float time)
    {
        return RotateAround(rt, TweenAction.CANVAS_ROTATEAROUND_LOCAL, axis, degrees, time);
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        Transform tr = go.transform;
        return Add(go, TweenAction.ROTATE_LOCAL, time, to, () => tr.localEulerAngles, v => tr.localEulerAngles = v, Lerp);
    }

    public static LTDescr rotate(RectTransform rt, Vector3 to, float time)
    {
        return Add(rt.gameObject, TweenAction.CANVAS_ROTATEAROUND, time, to, () => rt.localEulerAngles, v => rt.localEulerAngles = v, Lerp);
    }

    public static LTDescr rotateX(GameObject go, float to, float time)
    {
        return RotateAxis(go.transform, TweenAction.ROTATE_X, 0, to, time);
    }

    public static LTDescr rotateY(GameObject go, float to, float time)
    {
        return RotateAxis(go.transform, TweenAction.ROTATE_Y, 1, to, time);
    }

    public static LTDescr rotateZ(GameObject go, float to, float time)
    {
        return RotateAxis(go.transform, TweenAction.ROTATE_Z, 2, to, time);
    }

    // Local scale.
    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Transform tr = go.transform;
        return Add(go, TweenAction.SCALE, time, to, () => tr.localScale, v => tr.localScale = v, Lerp);
    }

    public static LTDescr scale(RectTransform rt, Vector3 to, float time)
    {
        return Add(rt.gameObject, TweenAction.CANVAS_SCALE, time, to, () => rt.localScale, v => rt.localScale = v, Lerp);
    }

    public static LTDescr scaleX(GameObject go, float to, float time)
    {
        return Scale(go.transform, TweenAction.SCALE_X, 0, to, time);
    }

    public static LTDescr scaleY(GameObject go, float to, float time)
    {
        return Scale(go.transform, TweenAction.SCALE_Y, 1, to, time);
    }

    public static LTDescr scaleZ(GameObject go, float to, float time)
    {
        return Scale(go.transform, TweenAction.SCALE_Z, 2, to, time);
    }

    // A tween of T: reads from with get when its delay ends, then sets lerp(from, to, eased ratio).
    static LTDescr Add<T>(GameObject go, TweenAction type, float time, T to, Func<T> get, Action<T> set, Func<T, T, float, T> lerp)
    {
        T from = default(T);
        return Add(new LTDescr(go, type, ++lastId, time, () => from = get(), e => set(lerp(from, to, e))));
    }

    static LTDescr Add(LTDescr d)
    {
        tweens.Add(d);
        return d;
    }

    static LTDescr Alpha(GameObject go, TweenAction type, float to, float time, Func<Color> get, Action<Color> set)
    {
        return Add(go, type, time, to, () => get().a, a => set(WithAlpha(get(), a)), Lerp);
    }

    static LTDescr Position(Transform tr, TweenAction type, int axis, float to, float time)
    {
        return Add(tr.gameObject, type, time, to, () => Axis(tr.position, axis), v => tr.position = Axis(tr.position, axis, v), Lerp);
    }

    static LTDescr LocalPosition(Transform tr, TweenAction type, int axis, float to, float time)
    {
        return Add(tr.gameObject, type, time, to, () => Axis(tr.localPosition, axis), v => tr.localPosition = Axis(tr.localPosition, axis, v), Lerp);
    }

    static LTDescr Scale(Transform tr, TweenAction type, int axis, float to, float time)
    {
        return Add(tr.gameObject, type, time, to, () => Axis(tr.localScale, axis), v => tr.localScale = Axis(tr.localScale, axis, v), Lerp);
    }

    // One euler angle; the other two stay as they were at the start, since angles read back are
    // normalised and could flip.
    static LTDescr RotateAxis(Transform tr, TweenAction type, int axis, float to, float time)
    {
        Vector3 from = Vector3.zero;
        return Add(new LTDescr(tr.gameObject, type, ++lastId, time, () => from = tr.localEulerAngles,
            e => tr.localEulerAngles = Axis(from, axis, Lerp(Axis(from, axis), to, e))));
    }

    static LTDescr RotateAround(Transform tr, TweenAction type, Vector3 axis, float degrees, float time)
    {
        Quaternion from = Quaternion.identity;
        return Add(new LTDescr(tr.gameObject, type, ++lastId, time, () => from = tr.localRotation,
            e => tr.localRotation = from * Quaternion.AngleAxis(degrees * e, axis)));
    }

    // Along the points as straight pieces, at a share of the whole length; orientToPath faces the
    // object along the piece it is on.
    static LTDescr Spline(GameObject go, TweenAction type, Vector3[] points, float time, bool local)
    {
        LTDescr d = null;
        // The path runs straight through every point, first and last included. LeanTween's
        // moveSpline is a curve that treats the first and last points as control points the object
        // does not reach.
        return d = Add(new LTDescr(go, type, ++lastId, time, null, e => PlaceOnPath(go.transform, points, e, local, d.orientToPath)));
    }

    static void PlaceOnPath(Transform tr, Vector3[] points, float e, bool local, bool orient)
    {
        float along = 0f;
        for (int i = 0; i + 1 < points.Length; i++)
            along += Vector3.Distance(points[i], points[i + 1]);
        along *= e;
        int k = 0;
        while (k + 2 < points.Length && along > Vector3.Distance(points[k], points[k + 1]))
        {
            along -= Vector3.Distance(points[k], points[k + 1]);
            k++;
        }
        Vector3 dir = points.Length > 1 ? points[k + 1] - points[k] : Vector3.zero;
        float piece = dir.magnitude;
        Vector3 at = piece > 0f ? points[k] + dir * (along / piece) : points[k];
        if (local)
            tr.localPosition = at;
        else
            tr.position = at;
        if (orient && piece > 0f)
        {
            if (local && tr.parent)
                dir = tr.parent.TransformDirection(dir);
            tr.LookAt(tr.position + dir, Vector3.up);
        }
    }

    static float Axis(Vector3 v, int axis)
    {
        return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    static Vector3 Axis(Vector3 v, int axis, float value)
    {
        if (axis == 0)
            v.x = value;
        else if (axis == 1)
            v.y = value;
        else
            v.z = value;
        return v;
    }

    static float Lerp(float a, float b, float e)
    {
        return a + (b - a) * e;
    }

    static Vector2 Lerp(Vector2 a, Vector2 b, float e)
    {
        return new Vector2(Lerp(a.x, b.x, e), Lerp(a.y, b.y, e));
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float e)
    {
        return new Vector3(Lerp(a.x, b.x, e), Lerp(a.y, b.y, e), Lerp(a.z, b.z, e));
    }

    static Color Lerp(Color a, Color b, float e)
    {
        return new Color(Lerp(a.r, b.r, e), Lerp(a.g, b.g, e), Lerp(a.b, b.b, e), Lerp(a.a, b.a, e));
    }

    static Color WithAlpha(Color c, float a)
    {
        c.a = a;
        return c;
    }

    // A missing renderer, graphic or text reads as white and takes no colour.
    static Color MaterialColor(GameObject go)
    {
        Renderer r = go.GetComponent<Renderer>();
        return r ? r.material.color : Color.white;
    }

    static void MaterialColor(GameObject go, Color c)
    {
        Renderer r = go.GetComponent<Renderer>();
        if (r)
            r.material.color = c;
    }

    static Color GraphicColor(GameObject go)
    {
        UnityEngine.UI.Graphic g = go.GetComponent<UnityEngine.UI.Graphic>();
        return g ? g.color : Color.white;
    }

    static void GraphicColor(GameObject go, Color c)
    {
        UnityEngine.UI.Graphic g = go.GetComponent<UnityEngine.UI.Graphic>();
        if (g)
            g.color = c;
    }

    static Color TextColor(GameObject go)
    {
        TMPro.TMP_Text t = go.GetComponent<TMPro.TMP_Text>();
        return t ? t.color : Color.white;
    }

    static void TextColor(GameObject go, Color c)
    {
        TMPro.TMP_Text t = go.GetComponent<TMPro.TMP_Text>();
        if (t)
            t.color = c;
    }
}
