using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades an Image or CanvasGroup alpha to 0 or 1. When a fade ends, the object stays active unless
/// the faded alpha is about 0.
/// </summary>
public class UiFader : UiBase
{
    /// <summary>
    /// the suported fader types
    /// </summary>
    enum FaderTypes
    {
        image,
        canvasGroup
    }

    //
    // VARIABLES
    //

    /// <summary>
    /// the fader type
    /// </summary>
    [SerializeField] FaderTypes faderType;
    /// <summary>
    /// the tween duraction
    /// </summary>
    [SerializeField] float duration = 0.5f;
    /// <summary>
    /// the tween delay
    /// </summary>
    [SerializeField] float delay = 0.25f;

    /// <summary>
    /// the cached passed in target call, if one exists
    /// </summary>
    Action callOnCompleteCache;

    /// <summary>
    /// sets the duration
    /// </summary>
    /// <param name="valueToSet">Value to set.</param>
    public void SetDuration(float valueToSet)
    {
        // Read when a fade starts, so a change affects only later fades.
        duration = valueToSet;
    }
    /// <summary>
    /// sets the dealy
    /// </summary>
    /// <param name="valueToSet">Value to set.</param>
    public void SetDelay(float valueToSet)
    {
        delay = valueToSet;
    }

    //
    // EVENT TRIGGERS
    //

    /// <summary>
    /// called when the tween is complete, used to disable the object after tween
    /// </summary>
    void OnComeplete()
    {
        //based on the alpha of the stuff, we toggle the game object state
        gameObject.SetActive(!Mathf.Approximately(faderType == FaderTypes.image ? GetImage.color.a : GetCanvasGroup.alpha, 0f));

        //call the cached call once, if one was passed in
        if (callOnCompleteCache != null)
        {
            // A second FadeThisAndCallOnComplete before completion replaces the cached call, so
            // only the latest one runs. Clearing it stops a later FadeThis from running it again.
            callOnCompleteCache();
            callOnCompleteCache = null;
        }
    }

    //
    // CALLS
    //

    /// <summary>
    /// main entry point to fade the target based on the set fader type
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public void FadeThis(bool state)
    {
        //always need to enable the object
        gameObject.SetActive(true);

        //which type are we using
        switch (faderType)
        {
            case FaderTypes.image:
                {
                    // Shown is alpha 1 and hidden is 0. With the defaults, OnComeplete runs after
                    // a 0.25 delay plus a 0.5 duration, 0.75 in all.
                    TweenThis.TweenAlpha(GetRectTransform, state == false ? 0f : 1f, duration, delay, Eases.flat, OnComeplete, CancelTweenIfTweeningTypes.dontCancel);
                }
                break;
            case FaderTypes.canvasGroup:
                {
                    TweenThis.TweenAlpha(GetCanvasGroup, state == false ? 0f : 1f, duration, delay, Eases.flat, OnComeplete, CancelTweenIfTweeningTypes.dontCancel);
                }
                break;
        }
    }

    /// <summary>
    /// main entry point to fade the target based on the set fader type, and calls the call on 
    /// complete on callback so you can have await like features
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    /// <param name="callOnComplate">Call on complate.</param>
    public void FadeThisAndCallOnComplete(bool state, Action callOnComplate)
    {
        //always need to enable the object
        gameObject.SetActive(true);

        //cache the call, will be called on the tween OnComeplete
        callOnCompleteCache = callOnComplate;

        //which type are we using
        switch (faderType)
        {
            case FaderTypes.image:
                {
                    // Same tween as in FadeThis; only the cached call differs.
                    TweenThis.TweenAlpha(GetRectTransform, state == false ? 0f : 1f, duration, delay, Eases.flat, OnComeplete, CancelTweenIfTweeningTypes.dontCancel);
                }
                break;
            case FaderTypes.canvasGroup:
                {
                    TweenThis.TweenAlpha(GetCanvasGroup, state == false ? 0f : 1f, duration, delay, Eases.flat, OnComeplete, CancelTweenIfTweeningTypes.dontCancel);
                }
                break;
        }
    }
}
