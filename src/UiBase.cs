using UnityEngine;

/// <summary>
/// BASE FOR UI ELEMENT SCRIPTS
/// </summary>
[RequireComponent( typeof( RectTransform ) )]
public class UiBase : GameObjectBase
{
    //---//////---//---//////---//---//////---//---//////---//
    //---//////---// INCLUDES

    #region INCLUDES

    public bool blockTrigger = false;

    // Events to run when triggered
    public ReorderableEventList toTrigger = new ReorderableEventList();

    /// <summary>
    /// OnTrigger plays this effect after the event list runs. A new value needs its own case there,
    /// or the default branch logs an error.
    /// </summary>
    public enum ChangeEffectTypes
    {
        Nothing,
        Wiggle,
    }
    [SerializeField]
    public ChangeEffectTypes changeEffectType = ChangeEffectTypes.Nothing;

    // Container Variables
    private RectTransform uRectTransform;
    /// <summary>
    /// Image and CanvasGroup are not required components. Their getters return null when absent and
    /// call GetComponent again on each access.
    /// </summary>
    private UnityEngine.UI.Image uImage;
    private CanvasGroup uCanvasGroup;


    #endregion


    //---//////---//---//////---//---//////---//---//////---//
    //---//////---// MONOBEHAVIOURS

    #region MONOBEHAVIOURS

    private void Start()
    {
        // Listeners are attached once here. Subclasses hook in by overriding AddEventsToListener
        // and calling base.
        AddEventsToListener();
    }

    #endregion


    //---//////---//---//////---//---//////---//---//////---//
    //---//////---// CUSTOM PROPERTY GETTERS

    #region CUSTOM PROPERTY GETTERS

    /// <summary>
    /// Returns RectTransform from this gameObject.
    /// </summary>
    public RectTransform GetRectTransform
    {
        get
        {
            // Unity's bool test is also false for a destroyed component, so the cache is refetched
            // rather than returning a dead reference.
            if( !uRectTransform )
            {
                uRectTransform = GetComponent<RectTransform>();
            }

            return uRectTransform;
        }
    }

    /// <summary>
    /// Returns Image from this gameObject.
    /// </summary>
    public UnityEngine.UI.Image GetImage
    {
        get
        {
            if( !uImage )
            {
                uImage = GetComponent<UnityEngine.UI.Image>();
            }

            return uImage;
        }
    }

    /// <summary>
    ///  Returns CanvasGroup.
    /// </summary>
    public CanvasGroup GetCanvasGroup
    {
        get
        {
            if( !uCanvasGroup )
            {
                uCanvasGroup = GetComponent<CanvasGroup>();
            }

            return uCanvasGroup;
        }
    }

    #endregion


    //---//////---//---//////---//---//////---//---//////---//
    //---//////---// CUSTOM FUNCTIONS

    #region CUSTOM FUNCTIONS

    /// <summary>
    /// Add events here to trigger when mapped onto a action.
    /// </summary>
    public virtual void AddEventsToListener()
    {
        // Debug
        if( debugThis )
        {
            Debug.Log( "AddEventsToListener", gameObject );
        }
    }

    /// <summary>
    /// Custom event has triggered
    /// </summary>
    private void OnTrigger()
    {
        // Debug
        if( debugThis )
        {
            Debug.Log( "OnTrigger", gameObject );
        }

        // Runs on every unblocked trigger, even when the event list is empty.
        switch( changeEffectType )
        {
            case ChangeEffectTypes.Nothing:
                break;

            case ChangeEffectTypes.Wiggle:
                TweenThis.WiggleScaleGrow( gameObject );
                break;

            // Only reached by an enum value cast from an undefined number.
            default:
                Debug.LogError( string.Format( "OnTrigger does not support a changeEffectType of: {0}", changeEffectType ), gameObject );
                break;
        }
    }

    #region ---//////---//---//////---//---//////--- TRIGGERS

    /// <summary>
    /// Trigger a event
    /// </summary>
    public void Trigger_UiBaseEvents()
    {
        // Check Block
        if( blockTrigger )
        {
            // A blocked trigger skips both the event list and the change effect.
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( "Trigger_UiBaseEvents", gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            // The list runs without arguments. In the valued overloads, mValue only reaches the
            // debug log.
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    /// <summary>
    /// Trigger a event with value.
    /// </summary>
    /// <param name="mValue"> float value to send. </param>
    public void Trigger_UiBaseEvents( float mValue )
    {
        // Check Block
        if( blockTrigger )
        {
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( string.Format( "Trigger_UiBaseEvents ( mValue: {0} )", mValue ), gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            // The value is not forwarded here either, so every overload fires the same list and
            // effect.
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    /// <summary>
    /// Trigger a event with value.
    /// </summary>
    /// <param name="mValue"> int value to send. </param>
    public void Trigger_UiBaseEvents( int mValue )
    {
        // Check Block
        if( blockTrigger )
        {
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( string.Format( "Trigger_UiBaseEvents ( mValue: {0} )", mValue ), gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    /// <summary>
    /// Trigger a event with value.
    /// </summary>
    /// <param name="mValue"> string value to send. </param>
    public void Trigger_UiBaseEvents( string mValue )
    {
        // Check Block
        if( blockTrigger )
        {
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( string.Format( "Trigger_UiBaseEvents ( mValue: {0} )", mValue ), gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    /// <summary>
    /// Trigger a event with value.
    /// </summary>
    /// <param name="mValue"> bool value to send. </param>
    public void Trigger_UiBaseEvents( bool mValue )
    {
        // Check Block
        if( blockTrigger )
        {
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( string.Format( "Trigger_UiBaseEvents ( mValue: {0} )", mValue ), gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    /// <summary>
    /// Trigger a event with value.
    /// </summary>
    /// <param name="mValue"> Vector2 value to send. </param>
    public void Trigger_UiBaseEvents( Vector2 mValue )
    {
        // Check Block
        if( blockTrigger )
        {
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( string.Format( "Trigger_UiBaseEvents ( mValue: {0} )", mValue ), gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    /// <summary>
    /// Trigger a event with value.
    /// </summary>
    /// <param name="mValue"> Vector3 value to send. </param>
    public void Trigger_UiBaseEvents( Vector3 mValue )
    {
        // Check Block
        if( blockTrigger )
        {
            return;
        }
        // Debug
        if( debugThis )
        {
            Debug.Log( string.Format( "Trigger_UiBaseEvents ( mValue: {0} )", mValue ), gameObject );
        }

        // ReorderableEventList
        if( toTrigger.List.Count > 0 )
        {
            UIEventDelegate.EventDelegate.Execute( toTrigger.List );
        }

        // Trigger OnTrigger
        OnTrigger();
    }
    #endregion

    #endregion
}
