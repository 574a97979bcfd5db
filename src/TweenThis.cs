/*
 * Starts, pauses, resumes and cancels LeanTween tweens, with one static helper for each animated
 * property (alpha, color, position, rotation, scale, size delta, slider value, layout sizes) and
 * for each kind of target (GameObject, RectTransform, CanvasGroup, text). Most Tween methods first
 * pass the caller's CancelTweenIfTweeningTypes choice and a TweenAction tag to CancelIfNeeded,
 * which may cancel tweens already running on the same GameObject. They then build a LeanTween
 * descriptor with a delay, an AnimationCurve ease and an optional completion callback. Where no
 * direct LeanTween call is used (UI local position, anchored position, size delta, slider, text
 * alpha, layout sizes), LeanTween.value drives an update lambda that writes each frame's value
 * back. The class has no fields, so all tween state lives in LeanTween, keyed by GameObject.
 */
using UnityEngine;

public static class TweenThis
{
    /// <summary>
    /// Returns LeanTween.isTweening for the object. The cancel helpers and debugTweensOnThis call
    /// it before they read the descriptions, so their loops run only when LeanTween reports at
    /// least one tween.
    /// </summary>
    public static bool IsThisTweening(GameObject target)
    {
        return LeanTween.isTweening(target);
    }

    /// <summary>
    /// Pauses every tween LeanTween holds for the object, whichever helper in this class started
    /// it. ResumeThis continues them.
    /// </summary>
    public static void PauseThis(GameObject target)
    {
        LeanTween.pause(target);
    }

    public static void ResumeThis(GameObject target)
    {
        LeanTween.resume(target);
    }

    /// <summary>
    /// Cancels every tween on the object with no filter by type. The CancelIfNeeded modes that fire
    /// use this call, so one match clears every tween on the object.
    /// </summary>
    public static void CancelThis(GameObject target)
    {
        LeanTween.cancel(target);
    }

    /// <summary>
    /// Cancels only the tween whose LTDescr uniqueId equals id. Tweens of other types on the same
    /// object keep running. CancelIfDupeTweenActionIfTweeningSameTweenAction uses it for this
    /// reason.
    /// </summary>
    public static void CancelThis(GameObject target, int id)
    {
        LeanTween.cancel(target, id);
    }

    /// <summary>
    /// Chooses whether to clear running tweens before a helper starts a new one. tAction is the
    /// TweenAction tag of the tween about to start. Three modes have a case. cancelIfTweening
    /// clears everything if anything runs. cancelIfTweeningSameTweenAction clears everything only
    /// when a running tween has the same tag. The dupe mode cancels only the matching tweens by id.
    /// Example: the object runs MOVE and SCALE and a new SCALE is requested. The same-action mode
    /// cancels both tweens, while the dupe mode cancels only the SCALE.
    /// </summary>
    static void CancelIfNeeded(GameObject target, CancelTweenIfTweeningTypes cancelTweenIfTweeningType, TweenAction tAction)
    {
        // Stays false for dontCancel, for any value without a case, and for the dupe mode, which
        // does its own canceling and must not reach the cancel-all call below.
        bool cancelNeeded = false;

        switch (cancelTweenIfTweeningType)
        {
            case CancelTweenIfTweeningTypes.cancelIfTweeningSameTweenAction:
                // The isTweening check comes before descriptions is read, so the loop only runs
                // when LeanTween reports at least one tween on the object.
                if (IsThisTweening(target))
                    foreach (LTDescr item in LeanTween.descriptions(target))
                    {
                        // Only the type tag is compared. Helpers that share a tag count as the
                        // same action: every float LeanTween.value helper here passes CALLBACK, so
                        // a running slider tween matches a new size-delta X tween.
                        if (item.type == tAction)
                        {
                            cancelNeeded = true;
                            // One match is enough to cancel everything, so the loop stops at the
                            // first one.
                            break;
                        }
                    }
                break;
            case CancelTweenIfTweeningTypes.cancelDupeTweenActionIfTweeningSameTweenAction:
                CancelIfDupeTweenActionIfTweeningSameTweenAction(target, cancelTweenIfTweeningType, tAction);
                break;
            case CancelTweenIfTweeningTypes.cancelIfTweening:
                // Any tween on the object counts, whatever its type.
                cancelNeeded = IsThisTweening(target);
                break;
        }

        // A single cancel-all after the switch. The caller starts its new tween only after this
        // returns, so the new tween is never among the ones canceled.
        if (cancelNeeded)
            CancelThis(target);
    }

    /// <summary>
    /// Cancels each running tween whose type equals tAction, one at a time by uniqueId, and leaves
    /// the rest alone. Example: MOVE, SCALE and SCALE are running and tAction is SCALE. Both SCALE
    /// tweens are canceled and MOVE continues. The loop reads the descriptions array it got before
    /// the first cancel.
    /// </summary>
    static void CancelIfDupeTweenActionIfTweeningSameTweenAction(GameObject target, CancelTweenIfTweeningTypes cancelTweenIfTweeningType, TweenAction tAction)
    {
        if (IsThisTweening(target))
        {
            LTDescr[] descriptions = LeanTween.descriptions(target);
            // Every description is visited with no early exit, so duplicates of the same type are
            // all canceled, not just the first.
            for (int j = 0; j < descriptions.Length; j++)
                if (descriptions[j].type == tAction)
                    CancelThis(target, descriptions[j].uniqueId);
        }
    }

    /// <summary>
    /// Fades a GameObject to targetAlpha under the ALPHA tag. Every Tween helper follows this
    /// shape: run the cancel check, then build the tween, so that a cancel mode never removes the
    /// tween it is about to start.
    /// </summary>
    public static void TweenAlpha(GameObject target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target, cancelTweenIfTweening, TweenAction.ALPHA);

        // Both branches build the same tween. Only the second attaches the completion callback, so
        // setOnComplete never receives null. Any new setter must be added to both branches.
        if (callOnComplete == null)
        {
            LeanTween.alpha(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.alpha(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Uses the ALPHA_VERTEX tag. In the same-action modes it therefore does not react to a running
    /// ALPHA tween from TweenAlpha on the same object, or the reverse.
    /// </summary>
    public static void TweenAlphaVertex(GameObject target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target, cancelTweenIfTweening, TweenAction.ALPHA_VERTEX);

        if (callOnComplete == null)
        {
            LeanTween.alphaVertex(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.alphaVertex(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// The overload is chosen by the compile-time type of the argument. A RectTransform goes here,
    /// with the CANVAS_ALPHA tag, and the cancel check is made on its gameObject.
    /// </summary>
    public static void TweenAlpha(RectTransform target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_ALPHA);

        if (callOnComplete == null)
        {
            LeanTween.alpha(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.alpha(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Fades a CanvasGroup through alphaCanvas under the CANVASGROUP_ALPHA tag. Cancel lookups use
    /// the group's GameObject, so tweens on other components of that object count too.
    /// </summary>
    public static void TweenAlpha(CanvasGroup target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVASGROUP_ALPHA);

        if (callOnComplete == null)
        {
            LeanTween.alphaCanvas(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.alphaCanvas(target, targetAlpha, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Fades a UiText. The start alpha is read from its GetTextMeshProUGUI at call time, and
    /// target.SetAlpha receives each frame's value. TweenValue runs the same CancelIfNeeded check
    /// again with the same CALLBACK tag before the tween starts.
    /// </summary>
    public static void TweenAlphaText(UiText target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);
        // The start value is read now, not when the delay ends. If something changes the alpha
        // during the delay, the first update snaps it back to this value.
        TweenValue(target.gameObject, target.GetTextMeshProUGUI.alpha, targetAlpha, duration, delay, ease, target.SetAlpha, callOnComplete, cancelTweenIfTweening);
    }

    /// <summary>
    /// Fades a world-space TextMeshPro from its current alpha. The TextMeshPro overload of
    /// TweenValue writes each frame's value into target.color.
    /// </summary>
    public static void TweenAlphaText(TMPro.TextMeshPro target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);
        TweenValue(target, target.alpha, targetAlpha, duration, delay, ease, callOnComplete, cancelTweenIfTweening);
    }

    /// <summary>
    /// Same as the TextMeshPro version, for a TextMeshProUGUI, through the matching TweenValue
    /// overload.
    /// </summary>
    public static void TweenAlphaText(TMPro.TextMeshProUGUI target, float targetAlpha, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);
        TweenValue(target, target.alpha, targetAlpha, duration, delay, ease, callOnComplete, cancelTweenIfTweening);
    }

    /// <summary>
    /// Tweens a GameObject's color to targetColor under the COLOR tag.
    /// </summary>
    public static void TweenColor(GameObject target, Color targetColor, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target, cancelTweenIfTweening, TweenAction.COLOR);

        if (callOnComplete == null)
        {
            LeanTween.color(target, targetColor, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.color(target, targetColor, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// The RectTransform overload of the color tween, under CANVAS_COLOR. The same-action modes do
    /// not treat it as matching a running COLOR or TEXT_COLOR tween.
    /// </summary>
    public static void TweenColor(RectTransform target, Color targetColor, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_COLOR);

        if (callOnComplete == null)
        {
            LeanTween.color(target, targetColor, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.color(target, targetColor, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Uses LeanTween.colorText under the TEXT_COLOR tag. It takes a RectTransform, so the cancel
    /// check and tween keying use that transform's gameObject.
    /// </summary>
    public static void TweenColorText(RectTransform target, Color targetColor, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.TEXT_COLOR);

        if (callOnComplete == null)
        {
            LeanTween.colorText(target, targetColor, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.colorText(target, targetColor, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves to a world position under the MOVE tag. target.gameObject on a GameObject is that same
    /// object, so the cancel check looks at the target itself.
    /// </summary>
    public static void TweenPositionWorld(GameObject target, Vector3 targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE);

        if (callOnComplete == null)
        {
            LeanTween.move(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.move(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves only world X under MOVE_X. That tag differs from MOVE, so in the same-action modes a
    /// running full MOVE does not trigger a cancel here. Under cancelIfTweening it does.
    /// </summary>
    public static void TweenPositionWorldX(GameObject target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_X);

        if (callOnComplete == null)
        {
            LeanTween.moveX(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveX(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// World Y counterpart of TweenPositionWorldX, under MOVE_Y.
    /// </summary>
    public static void TweenPositionWorldY(GameObject target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_Y);

        if (callOnComplete == null)
        {
            LeanTween.moveY(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveY(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// World Z counterpart of TweenPositionWorldX, under MOVE_Z.
    /// </summary>
    public static void TweenPositionWorldZ(GameObject target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_Z);

        if (callOnComplete == null)
        {
            LeanTween.moveZ(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveZ(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves a RectTransform through LeanTween.move's RectTransform overload, under the CANVAS_MOVE
    /// tag, which is separate from the GameObject MOVE tag.
    /// </summary>
    public static void TweenPositionUiWorld(RectTransform target, Vector3 targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_MOVE);

        if (callOnComplete == null)
        {
            LeanTween.move(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.move(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Single-axis X version of TweenPositionUiWorld, under CANVAS_MOVE_X.
    /// </summary>
    public static void TweenPositionUiWorldX(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_MOVE_X);

        if (callOnComplete == null)
        {
            LeanTween.moveX(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveX(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Single-axis Y version of TweenPositionUiWorld, under CANVAS_MOVE_Y.
    /// </summary>
    public static void TweenPositionUiWorldY(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_MOVE_Y);

        if (callOnComplete == null)
        {
            LeanTween.moveY(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveY(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Single-axis Z version of TweenPositionUiWorld, under CANVAS_MOVE_Z.
    /// </summary>
    public static void TweenPositionUiWorldZ(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_MOVE_Z);

        if (callOnComplete == null)
        {
            LeanTween.moveZ(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveZ(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves along the points in targetSpline in world space under MOVE_SPLINE. orientToPath is
    /// applied in both branches. The position of setOnComplete in the chain does not change the
    /// result, because each setter configures the same descriptor.
    /// </summary>
    public static void TweenPositionOverSplineWorld(GameObject target, Vector3[] targetSpline, float duration, float delay, AnimationCurve ease, bool orientToPath, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_SPLINE);

        if (callOnComplete == null)
        {
            LeanTween.moveSpline(target, targetSpline, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOrientToPath(orientToPath);
        }
        else
        {
            LeanTween.moveSpline(target, targetSpline, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete)
                        .setOrientToPath(orientToPath);
        }
    }

    /// <summary>
    /// Moves to a local (parent-relative) position under MOVE_LOCAL. Its tag differs from MOVE, so
    /// the same-action modes keep a world move and a local move apart.
    /// </summary>
    public static void TweenPositionLocal(GameObject target, Vector3 targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_LOCAL);

        if (callOnComplete == null)
        {
            LeanTween.moveLocal(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveLocal(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves only local X under MOVE_LOCAL_X.
    /// </summary>
    public static void TweenPositionLocalX(GameObject target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_LOCAL_X);

        if (callOnComplete == null)
        {
            LeanTween.moveLocalX(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveLocalX(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves only local Y under MOVE_LOCAL_Y.
    /// </summary>
    public static void TweenPositionLocalY(GameObject target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_LOCAL_Y);

        if (callOnComplete == null)
        {
            LeanTween.moveLocalY(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveLocalY(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Moves only local Z under MOVE_LOCAL_Z.
    /// </summary>
    public static void TweenPositionLocalZ(GameObject target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_LOCAL_Z);

        if (callOnComplete == null)
        {
            LeanTween.moveLocalZ(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.moveLocalZ(target, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Drives a RectTransform's localPosition through a Vector3 LeanTween.value, under the VALUE3
    /// tag. TweenAnchoredPosition, TweenSizeDelta and the vector TweenValue overloads pass that
    /// same tag, so the same-action modes treat them all as one action on a shared object.
    /// </summary>
    public static void TweenPositionUiLocal(RectTransform target, Vector3 targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.VALUE3);

        if (callOnComplete == null)
        {
            // localPosition is read once, here, as the start value. During a delay the object can
            // move elsewhere and will jump back to this value on the first update.
            LeanTween.value(target.gameObject, target.localPosition, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector3 x) => target.localPosition = x);
        }
        else
        {
            LeanTween.value(target.gameObject, target.localPosition, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector3 x) => target.localPosition = x)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens only local X through a float value tween under CALLBACK. The lambda reads y and z
    /// fresh each frame, so changes other code makes to those axes are kept. Example: local
    /// position (10, 5, 0), going toward X 50; a frame value of 30 writes (30, 5, 0).
    /// </summary>
    public static void TweenPositionUiLocalX(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.localPosition.x, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z));
        }
        else
        {
            LeanTween.value(target.gameObject, target.localPosition.x, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z))
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Y version of TweenPositionUiLocalX. X and Z are re-read on every update and left as they
    /// are.
    /// </summary>
    public static void TweenPositionUiLocalY(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.localPosition.y, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.localPosition = new Vector3(target.localPosition.x, x, target.localPosition.z));
        }
        else
        {
            LeanTween.value(target.gameObject, target.localPosition.y, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.localPosition = new Vector3(target.localPosition.x, x, target.localPosition.z))
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Z version of TweenPositionUiLocalX. X and Y are re-read on every update and left as they
    /// are.
    /// </summary>
    public static void TweenPositionUiLocalZ(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.localPosition.z, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, x));
        }
        else
        {
            LeanTween.value(target.gameObject, target.localPosition.z, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, x))
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Local-space spline move under MOVE_SPLINE_LOCAL, with the same orientToPath handling as
    /// TweenPositionOverSplineWorld.
    /// </summary>
    public static void TweenPositionOverSplineLocal(GameObject target, Vector3[] targetSpline, float duration, float delay, AnimationCurve ease, bool orientToPath, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.MOVE_SPLINE_LOCAL);

        if (callOnComplete == null)
        {
            LeanTween.moveSplineLocal(target, targetSpline, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOrientToPath(orientToPath);
        }
        else
        {
            LeanTween.moveSplineLocal(target, targetSpline, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete)
                        .setOrientToPath(orientToPath);
        }
    }

    /// <summary>
    /// Tweens anchoredPosition through a Vector2 value tween, starting from the value at call time.
    /// Cancel checks use the VALUE3 tag.
    /// </summary>
    public static void TweenAnchoredPosition(RectTransform target, Vector2 targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.VALUE3);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.anchoredPosition, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector2 x) => target.anchoredPosition = x);
        }
        else
        {
            LeanTween.value(target.gameObject, target.anchoredPosition, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector2 x) => target.anchoredPosition = x)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens only anchoredPosition.x. The update re-reads y each frame, so a concurrent Y tween
    /// from TweenAnchoredPositionY can run beside it. Both pass CALLBACK, though, so the
    /// same-action modes treat them as the same action.
    /// </summary>
    public static void TweenAnchoredPositionX(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.anchoredPosition.x, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y));
        }
        else
        {
            LeanTween.value(target.gameObject, target.anchoredPosition.x, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y))
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens only anchoredPosition.y and keeps the current x on each frame.
    /// </summary>
    public static void TweenAnchoredPositionY(RectTransform target, float targetPosition, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.anchoredPosition.y, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.anchoredPosition = new Vector2(target.anchoredPosition.x, x));
        }
        else
        {
            LeanTween.value(target.gameObject, target.anchoredPosition.y, targetPosition, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((x) => target.anchoredPosition = new Vector2(target.anchoredPosition.x, x))
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Rotates by the given number of degrees about targetAxis in local space, under
    /// ROTATE_AROUND_LOCAL. It rotates by an amount, not to a target angle.
    /// </summary>
    public static void TweenRotateAround(GameObject target, Vector3 targetAxis, float degrees, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.ROTATE_AROUND_LOCAL);

        if (callOnComplete == null)
        {
            LeanTween.rotateAroundLocal(target, targetAxis, degrees, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotateAroundLocal(target, targetAxis, degrees, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// RectTransform version of the local axis rotation, under CANVAS_ROTATEAROUND_LOCAL.
    /// </summary>
    public static void TweenRotateAround(RectTransform target, Vector3 targetAxis, float degrees, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_ROTATEAROUND_LOCAL);

        if (callOnComplete == null)
        {
            LeanTween.rotateAroundLocal(target, targetAxis, degrees, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotateAroundLocal(target, targetAxis, degrees, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Rotates to targetRotation as local Euler angles through rotateLocal, under ROTATE_LOCAL.
    /// </summary>
    public static void TweenRotation(GameObject target, Vector3 targetRotation, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.ROTATE_LOCAL);

        if (callOnComplete == null)
        {
            LeanTween.rotateLocal(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotateLocal(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Rotates a RectTransform to targetRotation through LeanTween.rotate. The cancel check passes
    /// the CANVAS_ROTATEAROUND tag.
    /// </summary>
    public static void TweenRotation(RectTransform target, Vector3 targetRotation, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_ROTATEAROUND);

        if (callOnComplete == null)
        {
            LeanTween.rotate(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotate(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Rotates only around X to targetRotation degrees, under ROTATE_X.
    /// </summary>
    public static void TweenRotationX(GameObject target, float targetRotation, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.ROTATE_X);

        if (callOnComplete == null)
        {
            LeanTween.rotateX(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotateX(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Rotates only around Y to targetRotation degrees, under ROTATE_Y.
    /// </summary>
    public static void TweenRotationY(GameObject target, float targetRotation, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.ROTATE_Y);

        if (callOnComplete == null)
        {
            LeanTween.rotateY(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotateY(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Rotates only around Z to targetRotation degrees, under ROTATE_Z.
    /// </summary>
    public static void TweenRotationZ(GameObject target, float targetRotation, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.ROTATE_Z);

        if (callOnComplete == null)
        {
            LeanTween.rotateZ(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.rotateZ(target, targetRotation, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Scales to targetScale under the SCALE tag.
    /// </summary>
    public static void TweenScale(GameObject target, Vector3 targetScale, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.SCALE);

        if (callOnComplete == null)
        {
            LeanTween.scale(target, targetScale, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.scale(target, targetScale, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// RectTransform version of TweenScale, under CANVAS_SCALE, which does not match SCALE in the
    /// same-action modes.
    /// </summary>
    public static void TweenScale(RectTransform target, Vector3 targetScale, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CANVAS_SCALE);

        if (callOnComplete == null)
        {
            LeanTween.scale(target, targetScale, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.scale(target, targetScale, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Scales only X to scaleTo under SCALE_X. WiggleScaleGrow uses this together with TweenScaleY.
    /// </summary>
    public static void TweenScaleX(GameObject target, float scaleTo, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.SCALE_X);

        if (callOnComplete == null)
        {
            LeanTween.scaleX(target, scaleTo, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.scaleX(target, scaleTo, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Scales only Y to scaleTo under SCALE_Y.
    /// </summary>
    public static void TweenScaleY(GameObject target, float scaleTo, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.SCALE_Y);

        if (callOnComplete == null)
        {
            LeanTween.scaleY(target, scaleTo, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.scaleY(target, scaleTo, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }
    }



    /// <summary>
    /// Scales only Z to scaleTo under SCALE_Z.
    /// </summary>
    public static void TweenScaleZ(GameObject target, float scaleTo, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.SCALE_Z);

        if (callOnComplete == null)
        {
            LeanTween.scaleZ(target, scaleTo, duration)
                        .setDelay(delay)
                        .setEase(ease);
        }
        else
        {
            LeanTween.scaleZ(target, scaleTo, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnComplete(callOnComplete);
        }

    }


    /// <summary>
    /// Interpolates a Color from from to to and passes each frame's value to callOnUpdate. The
    /// delegate is only invoked inside the update lambda, so a null callOnUpdate gives a
    /// NullReferenceException on the first update, not at this call.
    /// </summary>
    public static void TweenValue(GameObject target, Color from, Color to, float duration, float delay, AnimationCurve ease, System.Action<Color> callOnUpdate, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK_COLOR);

        if (callOnComplete == null)
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Color val) => { callOnUpdate.Invoke(val); });
        }
        else
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Color val) => { callOnUpdate.Invoke(val); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Float version of TweenValue under the CALLBACK tag. TweenAlphaText, TweenSlider and the
    /// single-axis UI helpers share that tag.
    /// </summary>
    public static void TweenValue(GameObject target, float from, float to, float duration, float delay, AnimationCurve ease, System.Action<float> callOnUpdate, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { callOnUpdate.Invoke(val); });
        }
        else
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { callOnUpdate.Invoke(val); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens a TextMeshPro's alpha from from to to. Each update assigns target.color from
    /// target.color.WithAlpha(val), so the color is re-read on every frame.
    /// </summary>
    public static void TweenValue(TMPro.TextMeshPro target, float from, float to, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.color = target.color.WithAlpha(val); });
        }
        else
        {
            LeanTween.value(target.gameObject, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.color = target.color.WithAlpha(val); })
                        .setOnComplete(callOnComplete);
        }
    }
    /// <summary>
    /// TextMeshProUGUI version of the alpha tween above, with the same per-frame color re-read.
    /// </summary>
    public static void TweenValue(TMPro.TextMeshProUGUI target, float from, float to, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.color = target.color.WithAlpha(val); });
        }
        else
        {
            LeanTween.value(target.gameObject, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.color = target.color.WithAlpha(val); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Vector2 version of TweenValue. The cancel check uses VALUE3, as TweenAnchoredPosition and
    /// TweenSizeDelta do.
    /// </summary>
    public static void TweenValue(GameObject target, Vector2 from, Vector2 to, float duration, float delay, AnimationCurve ease, System.Action<Vector2> callOnUpdate, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.VALUE3);

        if (callOnComplete == null)
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector2 val) => { callOnUpdate(val); });
        }
        else
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector2 val) => { callOnUpdate(val); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Vector3 version of TweenValue, also under VALUE3.
    /// </summary>
    public static void TweenValue(GameObject target, Vector3 from, Vector3 to, float duration, float delay, AnimationCurve ease, System.Action<Vector3> callOnUpdate, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.VALUE3);

        if (callOnComplete == null)
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector3 val) => { callOnUpdate(val); });
        }
        else
        {
            LeanTween.value(target, from, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector3 val) => { callOnUpdate(val); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Starts up to six independent float tweens, one for each LayoutElementData size value. Each
    /// runs from the value in source.layoutElementSource to the matching value on source, and
    /// source.Apply_… receives each frame's value. All of them share duration, delay and ease, so
    /// they move in step.
    /// </summary>
    public static void TweenLayoutElementData(GameObject target, LayoutElementData source, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        // -1 on either side skips that property. Example: a source minWidth of 100 and a target
        // minWidth of -1 starts no minWidth tween, while 100 to 200 does.
        if (source.layoutElementSource.minWidth != -1 && source.minWidth != -1)
            LeanTween.value(target, source.layoutElementSource.minWidth, source.minWidth, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { source.Apply_minWidth(val); });

        if (source.layoutElementSource.minHeight != -1 && source.minHeight != -1)
            LeanTween.value(target, source.layoutElementSource.minHeight, source.minHeight, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { source.Apply_minHeight(val); });

        if (source.layoutElementSource.preferredWidth != -1 && source.preferredWidth != -1)
            LeanTween.value(target, source.layoutElementSource.preferredWidth, source.preferredWidth, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { source.Apply_preferredWidth(val); });

        if (source.layoutElementSource.preferredHeight != -1 && source.preferredHeight != -1)
            LeanTween.value(target, source.layoutElementSource.preferredHeight, source.preferredHeight, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { source.Apply_preferredHeight(val); });

        if (source.layoutElementSource.flexibleWidth != -1 && source.flexibleWidth != -1)
            LeanTween.value(target, source.layoutElementSource.flexibleWidth, source.flexibleWidth, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { source.Apply_flexibleWidth(val); });

        if (source.layoutElementSource.flexibleHeight != -1 && source.flexibleHeight != -1)
            LeanTween.value(target, source.layoutElementSource.flexibleHeight, source.flexibleHeight, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { source.Apply_flexibleHeight(val); });

        // A separate 0-to-1 tween with an empty update exists only to carry callOnComplete. Its
        // duration, delay and ease match the property tweens, so the callback fires when they end.
        // It fires even if every pair was skipped.
        if (callOnComplete != null)
            LeanTween.value(target, 0, 1, duration)
                        .setDelay(delay)
                        .setEase(ease).
                        setOnUpdate((float val) => { })
                        .setOnComplete(callOnComplete);
    }

    /// <summary>
    /// Tweens a Slider's value from its current value to to. The tween is keyed on target, not on
    /// the slider's own object, so pausing, canceling and the cancel check all use target.
    /// Assigning Slider.value each frame also raises the slider's onValueChanged when the value
    /// changes.
    /// </summary>
    public static void TweenSlider(GameObject target, UnityEngine.UI.Slider source, float to, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target, source.value, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { source.value = val; });
        }
        else
        {
            LeanTween.value(target, source.value, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { source.value = val; })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens the whole sizeDelta as a Vector2 from its value at call time, under VALUE3.
    /// </summary>
    public static void TweenSizeDelta(RectTransform target, Vector2 to, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.VALUE3);


        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.sizeDelta, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector2 val) => { target.sizeDelta = val; });
        }
        else
        {
            LeanTween.value(target.gameObject, target.sizeDelta, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((Vector2 val) => { target.sizeDelta = val; })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens only sizeDelta.x under CALLBACK. y is re-read each frame and kept, so a
    /// TweenSizeDeltaY can run beside it unless a same-action mode cancels it.
    /// </summary>
    public static void TweenSizeDeltaX(RectTransform target, float to, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.sizeDelta.x, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.sizeDelta = new Vector2(val, target.sizeDelta.y); });
        }
        else
        {
            LeanTween.value(target.gameObject, target.sizeDelta.x, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.sizeDelta = new Vector2(val, target.sizeDelta.y); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Tweens only sizeDelta.y and keeps the current x on each frame.
    /// </summary>
    public static void TweenSizeDeltaY(RectTransform target, float to, float duration, float delay, AnimationCurve ease, System.Action callOnComplete = null, CancelTweenIfTweeningTypes cancelTweenIfTweening = CancelTweenIfTweeningTypes.dontCancel)
    {
        CancelIfNeeded(target.gameObject, cancelTweenIfTweening, TweenAction.CALLBACK);

        if (callOnComplete == null)
        {
            LeanTween.value(target.gameObject, target.sizeDelta.y, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.sizeDelta = new Vector2(target.sizeDelta.x, val); });
        }
        else
        {
            LeanTween.value(target.gameObject, target.sizeDelta.y, to, duration)
                        .setDelay(delay)
                        .setEase(ease)
                        .setOnUpdate((float val) => { target.sizeDelta = new Vector2(target.sizeDelta.x, val); })
                        .setOnComplete(callOnComplete);
        }
    }

    /// <summary>
    /// Scales X and then Y to scaleTo with the comeBack ease. callOnCompleteFirst fires when X
    /// finishes and callOnCompleteSecond when Y finishes. No cancel mode is passed, so both calls
    /// use dontCancel, and repeated wiggles stack on the object.
    /// </summary>
    public static void WiggleScaleGrow(GameObject target, float scaleTo = 1.25f, float duration = 0.25f, float delay = 0f, System.Action callOnCompleteFirst = null, System.Action callOnCompleteSecond = null)
    {
        TweenScaleX(target, scaleTo, duration, delay, Eases.comeBack, callOnCompleteFirst);
        // The Y scale starts only after the X scale ends, because its delay is the given delay
        // plus one duration. Example: delay 0.2 and duration 0.5 run X from 0.2 to 0.7 and Y from
        // 0.7 to 1.2.
        TweenScaleY(target, scaleTo, duration, delay + duration, Eases.comeBack, callOnCompleteSecond);
    }

    /// <summary>
    /// Logs the type of every tween on the target, or that it has none.
    /// </summary>
    public static void debugTweensOnThis(GameObject target)
    {
        // Logs "<name>'s Tweens are" followed by one ", <type>" per tween. Example: an object
        // named Box with a move and a scale logs "Box's Tweens are , MOVE , SCALE".
        if (IsThisTweening(target))
        {
            var descriptions = LeanTween.descriptions(target);
            string message = string.Format("{0}'s Tweens are", target.name);
            for (int i = 0; i < descriptions.Length; i++)
            {
                // The message is rebuilt on each pass, so types appear in the order of the
                // descriptions array.
                message = string.Format("{0} , {1}", message, descriptions[i].type);
            }
            Debug.Log(message);
        }
        else
        {
            Debug.Log(string.Format("{0} has no Tweens", target.name));
        }
    }
}
