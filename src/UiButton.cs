/*
 * Hooks the required Button's clicks into the UiBase trigger path when Start runs, then adds an
 * optional wiggle; blockTrigger stops only the trigger listener, never OnSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[AddComponentMenu( "UI/Exended/Button" )]
[RequireComponent( typeof( Button ) )]
public class UiButton : UiBase
{
    // Wiggle when selected
    [SerializeField]
    private bool wiggleOnSelect = false;

    public override void AddEventsToListener()
    {
        base.AddEventsToListener();

        // Div Container
        Button uButton = GetComponent<Button>();

        // Add Event - OnClick
        uButton.onClick.AddListener( Trigger_UiBaseEvents );
        // Runs after the trigger listener, so with changeEffectType set to Wiggle and
        // wiggleOnSelect on, one click wiggles twice.
        uButton.onClick.AddListener( OnSelect );
    }

    void OnSelect()
    {
        if( wiggleOnSelect )
        {
            TweenThis.WiggleScaleGrow( gameObject );
        }
    }
}
