/*
 * Controls a scrollbar's visibility through its CanvasGroup alpha. In WhileMoving mode it fades
 * the bar in while the value keeps changing and fades it out 0.125 s after the last change. Start
 * sets the initial state. OnValueChange stamps the time and starts at most one polling coroutine.
 * The coroutine clears its handle before fading out, so the next change begins a new cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AddComponentMenu("UI/Exended/Scrollbar")]
[RequireComponent(typeof(Scrollbar))]
[RequireComponent(typeof(CanvasGroup))]
public class UiScrollbar : UiBase
{
    public enum DisplayStyles
    {
        Always,
        WhileMoving,
        Never,
    }

    public DisplayStyles displayStyle = DisplayStyles.WhileMoving;

    /// <summary>
    /// This holds the time of the most recent value change and is read by the polling coroutine.
    /// </summary>
    float onValueChangeTime;

    Scrollbar uScrollbar;

    /// <summary>
    /// The handle is non-null while a check is running, which prevents a second coroutine from
    /// starting.
    /// </summary>
    IEnumerator checkIfDoneChangingCache;

    void Start()
    {
        if (displayStyle == DisplayStyles.Always)
        {
            return;
        }

        // Hidden until the first scroll (Never: for good); only Always skips this and the listener.
        GetCanvasGroup.alpha = 0;
        GetScrollbar.onValueChanged.AddListener(OnValueChange);
    }

    public Scrollbar GetScrollbar
    {
        get
        {
            if (!uScrollbar)
            {
                uScrollbar = GetComponent<Scrollbar>();
            }

            return uScrollbar;
        }
    }

    void OnValueChange(float newValue)
    {
        if (debugThis)
        {
            Debug.Log(string.Format("OnValueChange ( newValue: {0} )", newValue), gameObject);
        }

        // Never returns here, so its alpha stays at 0.
        if (displayStyle != DisplayStyles.WhileMoving)
        {
            return;
        }

        // The stamp is refreshed on every change, even while a check runs, which extends the wait.
        onValueChangeTime = Time.time;

        if (checkIfDoneChangingCache == null)
        {
            TweenThis.TweenAlpha(GetCanvasGroup, 0.75f, 0.25f, 0, Eases.easeInAndOut, null, CancelTweenIfTweeningTypes.cancelIfTweening);
            checkIfDoneChangingCache = checkIfDoneChanging();

            GetCoroutine.StartThisCoroutine(checkIfDoneChangingCache, gameObject);
        }
    }

    IEnumerator checkIfDoneChanging()
    {
        // Example: changes at 1.00 s and 1.10 s end the loop on the first frame at or after 1.225
        // s.
        while ( (Time.time - onValueChangeTime) < 0.125f)
        {
            yield return null;
        }
        // The handle is cleared before the fade-out, so a change during the fade starts a fresh
        // fade-in.
        checkIfDoneChangingCache = null;
        TweenThis.TweenAlpha(GetCanvasGroup, 0, 0.25f, 0, Eases.easeInAndOut, null, CancelTweenIfTweeningTypes.cancelIfTweening);
    }
}
