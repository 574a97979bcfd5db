/*
 * Lets a component set up in the Inspector start one tween on itself or on a chosen object, and
 * optionally chain, repeat or follow it with events. TriggerTweener picks one TweenThis call by
 * triggerType. It feeds that call the target from the lazy getters, the shared timing fields and a
 * completion callback from GetCallOnComplete, then triggers the linked tweener straight away. The
 * callback runs the completion events and, when loop is set, calls TriggerTweener again. A tween
 * starts on enable when onEnabled is set, can be started from code or copied from another Tweener,
 * and the targets' tweens are cancelled on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Controllers/Tweener")]
public class Tweener : GameObjectBase
{
	/// <summary>
	/// Selects the single switch case in TriggerTweener, which decides which target getter and
	/// which target value fields are read; all other value fields are ignored.
	/// </summary>
	public TriggerTypes triggerType = TriggerTypes.TweenScaleGo;        // tween what yo?

	/// <summary>
	/// Default 0.25, passed unchanged, together with delay and ease, to every TweenThis call made
	/// by TriggerTweener.
	/// </summary>
	public float duration = 0.25f;
	public float delay;
	/// <summary>
	/// The default curve is a straight line from (0,0) to (1,1).
	/// </summary>
	public AnimationCurve ease = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    /// <summary>
    /// Forwarded as the last argument of every TweenThis call; how it is handled is up to
    /// TweenThis.
    /// </summary>
    public CancelTweenIfTweeningTypes cancelIfTweening = CancelTweenIfTweeningTypes.cancelIfTweening;
    /// <summary>
    /// When true, the completion callback restarts the same tween, and each restart fires link
    /// again.
    /// </summary>
    public bool loop;

    /// <summary>
    /// Run through UIEventDelegate.EventDelegate.Execute each time a tween finishes; an empty list
    /// with loop off means no completion callback is passed at all.
    /// </summary>
    public List<UIEventDelegate.EventDelegate> OnCompleteEvents = new List<UIEventDelegate.EventDelegate>();

    /// <summary>
    /// Empty means this component's own GameObject; GetTargetGo writes that fallback into the field
    /// on first use, so it sticks from then on.
    /// </summary>
    public GameObject targetGo;                 // the gameobject you're tweening
    public RectTransform targetRt;              // or the rt you're tweening
    public CanvasGroup targetCG;                // or the cg you're tweening (fades all canvasgroups in 1 tween)
    public UiText targetT;                      // or the text you're tweening (fades all text in 1 tween)

    /// <summary>
    /// Used as the alpha, as a single axis value for position, rotation, scale and size delta, as
    /// the slider value, and alongside targetVector3 for rotate-around.
    /// </summary>
    public float targetFloat = 1f;              // something you can tween to if you're only tweening a float
    public Color targetColor = Color.white;     // something you can tween to if you're only tweening a color
    /// <summary>
    /// Used by the whole-vector position, UI position, rotation, rotate-around and scale cases; the
    /// default is (1,1,1).
    /// </summary>
    public Vector3 targetVector3 = Vector3.one; // something you can tween to if you're only tweening a vector3
    /// <summary>
    /// Read only by the anchored position and size delta cases.
    /// </summary>
    public Vector2 targetVector2 = Vector2.one; // something you can tween to if you're only tweening a vector2
    public Vector3[] targetSpline = new[] { Vector3.zero, Vector3.one }; // if you're tweening over a spline, this is the info it needs
    public bool targetSplineOrient;             // and if you want it to orient the gameobject to face where it's going

	/// <summary>
	/// Read only by the LayoutElement case.
	/// </summary>
	public LayoutElementData mLayoutElementData;
	/// <summary>
	/// Read only by the Slider case, which also passes the target GameObject and targetFloat.
	/// </summary>
	public Slider mSlider;

	/// <summary>
	/// When false, OnEnable switches this component off instead of tweening; the tween can still be
	/// started through TriggerTweener or SetValuesToThese.
	/// </summary>
	public bool onEnabled;
	/// <summary>
	/// Triggered at the end of every TriggerTweener call, right after this tween is started rather
	/// than when it ends, so any gap between the two comes only from the linked tweener's own
	/// delay.
	/// </summary>
	public Tweener link;

    /// <summary>
    /// Setting enabled to false keeps the component disabled, so reactivating the GameObject later
    /// does not call OnEnable again until the component itself is re-enabled.
    /// </summary>
    private void OnEnable()
    {
        if (!onEnabled)
        {
            enabled = false;
            return;
        }
        TriggerTweener();
    }

	/// <summary>
	/// Stops tweens still running on the targets, so their completion callbacks and loops do not
	/// fire for a component that is gone.
	/// </summary>
	private void OnDestroy()
    {
        Cancel();
    }

	/// <summary>
	/// Resolves the target lazily. An empty field is filled from this GameObject and kept, so later
	/// calls, Cancel and SetValuesToThese on a copy all see the resolved value.
	/// </summary>
	GameObject GetTargetGo
    {
        get
        {
            if (!targetGo)
            {
                targetGo = gameObject;
            }
            return targetGo;
        }
    }
    /// <summary>
    /// Same lazy pattern; if this GameObject has no RectTransform the field stays null and
    /// GetComponent runs again on the next access.
    /// </summary>
    RectTransform GetTargetRt
    {
        get
        {
            if( !targetRt)
            {
                targetRt = gameObject.GetComponent<RectTransform>();
            }
            return targetRt;
        }
    }

    /// <summary>
    /// Same lazy pattern, falling back to a CanvasGroup on this GameObject.
    /// </summary>
    CanvasGroup GetTargetCG
    {
        get
        {
            if (!targetCG)
            {
                targetCG = gameObject.GetComponent<CanvasGroup>();
            }
            return targetCG;
        }
    }

    /// <summary>
    /// Same lazy pattern, falling back to a UiText on this GameObject.
    /// </summary>
    UiText GetTargetT
    {
        get
        {
            if (!targetT)
            {
                targetT = gameObject.GetComponent<UiText>();
            }
            return targetT;
        }
    }

    /// <summary>
    /// if loop is true then this will set a callOnComplete within the tweener over to this and call the tweener again
    /// if it has some onComplete events, this will call the tweener again, then perform those events on the frame after
    /// </summary>
    Action GetCallOnComplete
    {
        get
        {
            // Built fresh on each access, so a change to loop or to the event list takes effect on
            // the next trigger. It returns null when there is nothing to do, and the tween then
            // starts with no completion callback.
            Action callOnComplete = null;
            if(OnCompleteEvents.Count > 0 || loop)
            {
                callOnComplete = TriggerOnCompleteEvents;
            }
            return callOnComplete;
        }
    }

    /// <summary>
    /// used when something else has referred to this tweener and a new tweener needs to be created from an existing one.
    /// </summary>
    public void SetValuesToThese(Tweener fromThis, bool triggerAfter)
    {
        // Only these fields are copied. cancelIfTweening, OnCompleteEvents and link keep this
        // tweener's own values. targetSpline and ease are reference types, so both tweeners share
        // the same array and curve afterwards.
        triggerType = fromThis.triggerType;
        // A resolved target is copied too. If fromThis was already triggered with an empty
        // targetGo, the field now holds fromThis's own GameObject, so this tweener will animate
        // that object. If it was never triggered, this field becomes empty and falls back to this
        // tweener's GameObject.
        targetGo = fromThis.targetGo;
        targetRt = fromThis.targetRt;
        targetCG = fromThis.targetCG;
        targetT = fromThis.targetT;
        duration = fromThis.duration;
        delay = fromThis.delay;
        ease = fromThis.ease;
        loop = fromThis.loop;
        targetFloat = fromThis.targetFloat;
        targetColor = fromThis.targetColor;
        targetVector3 = fromThis.targetVector3;
        targetVector2 = fromThis.targetVector2;
        targetSpline = fromThis.targetSpline;
        targetSplineOrient = fromThis.targetSplineOrient;
        mLayoutElementData = fromThis.mLayoutElementData;
        mSlider = fromThis.mSlider;
        // onEnabled only matters on a later enable; copying it starts nothing by itself.
        onEnabled = fromThis.onEnabled;
        // Starts the copied tween at once, which also fires this tweener's own link rather than
        // fromThis's.
        if(triggerAfter)
        {
            TriggerTweener();
        }
    }

    private void TriggerOnCompleteEvents()
    {
        // Events run before the loop restart, so a handler that turns loop off stops the restart,
        // and one that changes target values affects the next pass.
        if(OnCompleteEvents.Count > 0)
        {
            UIEventDelegate.EventDelegate.Execute(OnCompleteEvents);
        }

        if(loop)
        {
            // Restarts through TriggerTweener, so the next pass reads the current field values and
            // fires link again.
            TriggerTweener();
        }
    }

    public void Cancel()
    {
        // LeanTween.cancel on a GameObject stops every tween on that object, including ones this
        // component did not start. The Rt, CanvasGroup and text targets tween on their own objects,
        // so those are cancelled too.
        LeanTween.cancel(GetTargetGo);
        // Uses the raw fields rather than the getters, so targets that were never set or resolved
        // are skipped; the Unity boolean check also skips destroyed components.
        foreach (Component target in new Component[] { targetRt, targetCG, targetT })
        {
            if (target)
            {
                LeanTween.cancel(target.gameObject);
            }
        }
    }

    public void TriggerTweener()
    {
        // Exactly one case runs. A triggerType with no case starts nothing but still reaches the
        // link below.
        switch(triggerType)   // call the right tween
        {
			// The Go cases work on GetTargetGo and the Rt, CanvasGroup and text cases on the
			// component getters, so changing triggerType can change which object is animated.
			case TriggerTypes.TweenAlphaGo:					TweenThis.TweenAlpha(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);				break;
			case TriggerTypes.TweenAlphaVertex:				TweenThis.TweenAlphaVertex(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	    break;
			case TriggerTypes.TweenAlphaRt:					TweenThis.TweenAlpha(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);				break;
			case TriggerTypes.TweenAlphaCanvasGroup:		TweenThis.TweenAlpha(GetTargetCG, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);				break;
			case TriggerTypes.TweenAlphaText:				TweenThis.TweenAlphaText(GetTargetT, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);			break;
            case TriggerTypes.TweenColorGo:					TweenThis.TweenColor(GetTargetGo, targetColor, duration, delay, ease, GetCallOnComplete, cancelIfTweening);				break;
            case TriggerTypes.TweenColorRt:					TweenThis.TweenColor(GetTargetRt, targetColor, duration, delay, ease, GetCallOnComplete, cancelIfTweening);				break;
			// The color is tweened through the UiText's rect transform, unlike the text alpha
			// case, which passes the UiText itself.
			case TriggerTypes.TweenColorText:				TweenThis.TweenColor(GetTargetT.GetRectTransform, targetColor, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionWorld:			TweenThis.TweenPositionWorld(GetTargetGo, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionWorldX:			TweenThis.TweenPositionWorldX(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionWorldY:			TweenThis.TweenPositionWorldY(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionWorldZ:			TweenThis.TweenPositionWorldZ(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionUiWorld:			TweenThis.TweenPositionUiWorld(GetTargetRt, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionUiWorldX:		TweenThis.TweenPositionUiWorldX(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionUiWorldY:		TweenThis.TweenPositionUiWorldY(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionUiWorldZ:		TweenThis.TweenPositionUiWorldZ(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			// The spline cases also pass targetSplineOrient, placed just before the completion
			// callback.
			case TriggerTypes.TweenPositionOverSplineWorld:	TweenThis.TweenPositionOverSplineWorld(GetTargetGo, targetSpline, duration, delay, ease, targetSplineOrient, GetCallOnComplete, cancelIfTweening);   break;
			case TriggerTypes.TweenPositionLocal:			TweenThis.TweenPositionLocal(GetTargetGo, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);    break;
			case TriggerTypes.TweenPositionLocalX:			TweenThis.TweenPositionLocalX(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenPositionLocalY:			TweenThis.TweenPositionLocalY(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); 	break;
			case TriggerTypes.TweenPositionLocalZ:			TweenThis.TweenPositionLocalZ(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); 	break;
			case TriggerTypes.TweenPositionUiLocal:			TweenThis.TweenPositionUiLocal(GetTargetRt, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening); 	break;
			case TriggerTypes.TweenPositionUiLocalX:		TweenThis.TweenPositionUiLocalX(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); 	break;
			case TriggerTypes.TweenPositionUiLocalY:		TweenThis.TweenPositionUiLocalY(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); 	break;
			case TriggerTypes.TweenPositionUiLocalZ:		TweenThis.TweenPositionUiLocalZ(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenPositionOverSplineLocal:	TweenThis.TweenPositionOverSplineLocal(GetTargetGo, targetSpline, duration, delay, ease, targetSplineOrient, GetCallOnComplete, cancelIfTweening); break;
			case TriggerTypes.TweenAnchoredPosition:		TweenThis.TweenAnchoredPosition(GetTargetRt, targetVector2, duration, delay, ease, GetCallOnComplete, cancelIfTweening); break;
			case TriggerTypes.TweenAnchoredPositionX:		TweenThis.TweenAnchoredPositionX(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); break;
			case TriggerTypes.TweenAnchoredPositionY:		TweenThis.TweenAnchoredPositionY(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); break;
            // Rotate-around reads two fields, targetVector3 and then targetFloat.
            case TriggerTypes.TweenRotateAroundGo:          TweenThis.TweenRotateAround(GetTargetGo, targetVector3, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); break;
            case TriggerTypes.TweenRotateAroundRt:          TweenThis.TweenRotateAround(GetTargetRt, targetVector3, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening); break;
            case TriggerTypes.TweenRotationGo:				TweenThis.TweenRotation(GetTargetGo, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
            case TriggerTypes.TweenRotationRt:				TweenThis.TweenRotation(GetTargetRt, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
            case TriggerTypes.TweenRotationXGo:				TweenThis.TweenRotationX(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenRotationYGo:				TweenThis.TweenRotationY(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenRotationZGo:				TweenThis.TweenRotationZ(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenScaleGo:					TweenThis.TweenScale(GetTargetGo, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenScaleRt:					TweenThis.TweenScale(GetTargetRt, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			// Scale is forced to zero before the tween starts, so the object sits at zero scale
			// during any delay, and with loop on every pass starts again from zero.
			case TriggerTypes.TweenScaleFromZeroGo:			GetTargetGo.transform.localScale = Vector3.zero; TweenThis.TweenScale(GetTargetGo, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
            case TriggerTypes.TweenScaleFromZeroRt:			GetTargetRt.transform.localScale = Vector3.zero; TweenThis.TweenScale(GetTargetRt, targetVector3, duration, delay, ease, GetCallOnComplete, cancelIfTweening);	break;
			case TriggerTypes.TweenScaleXGo:				TweenThis.TweenScaleX(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenScaleYGo:				TweenThis.TweenScaleY(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
			case TriggerTypes.TweenScaleZGo:				TweenThis.TweenScaleZ(GetTargetGo, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
            // Passes the whole LayoutElementData object instead of one of the target value fields.
            case TriggerTypes.LayoutElement:				TweenThis.TweenLayoutElementData(GetTargetGo, mLayoutElementData,	duration, delay, ease, GetCallOnComplete, cancelIfTweening);		break;
            // Passes the GameObject, the slider and targetFloat together.
            case TriggerTypes.Slider:						TweenThis.TweenSlider(GetTargetGo, mSlider, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);				break;
            // Size delta uses targetVector2 for both axes, or targetFloat for a single axis in the
            // next two cases.
            case TriggerTypes.SizeDelta:					TweenThis.TweenSizeDelta(GetTargetRt, targetVector2, duration, delay, ease, GetCallOnComplete, cancelIfTweening);			break;
            case TriggerTypes.SizeDeltaX:					TweenThis.TweenSizeDeltaX(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);			break;
            case TriggerTypes.SizeDeltaY:					TweenThis.TweenSizeDeltaY(GetTargetRt, targetFloat, duration, delay, ease, GetCallOnComplete, cancelIfTweening);			break;
        }

		// kick off another tweener if you want it chained
		if( link)
		{
			// Called synchronously, so the linked tweener is triggered in the same frame; its own
			// link, completion events and loop then apply to it independently.
			link.TriggerTweener();
		}
    }
}
