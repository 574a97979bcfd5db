/*
 * Serializable rule that pairs one cause with one effect. Passes reads the live application,
 * device, screen or network value named by cause and compares it with the matching trigger field
 * using comparorType. TrigerCausesAndEffect applies the value field named by effect to a target,
 * but only when Passes is true. Only the trigger and value fields that match the chosen cause and
 * effect are read; the rest are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class InfoCausesAndEffect
{
    //causes
    public bool selected;
    public Causes cause;  //da casue
    public ComparorTypes comparorType; //greater than, equals etc
    public bool triggerEditor; //affect by editor?
    public bool triggerMobilePlatform;
    public bool triggerWebPlayer;
    public RuntimePlatform triggerPlatform;
    public SystemLanguage triggerSystemLanguage;
    public string triggerUnityVersion;
    public string triggerVersion;
    //battery settings
    public float triggerBatteryLevel; //100% is 1, 0% is 0, 61.87% is 0.6187
    public BatteryStatus triggerBatteryStatus;
    //device settings
    public DeviceType triggerDeviceType;
    //screen settings
    public bool triggerFullscreen;
    public ScreenOrientation triggerScreenOrientation;
    //network
    public NetworkReachability triggerNetworkReachability;

    //effects
    public Effects effect; //da effect
    public bool valueActive;
    public bool valueEnabled;
    //transforms
    public Vector3 valuePosition;
    public Vector3 valueRotation;
    public Vector3 valueScale;
    //images
    public Sprite valueSprite;
    public Texture2D valueTexture2D;
    //texts
    public string valueText;
    public int valueFontSize;
    //data
    public RectTransformData valueRectTransformData;
    public ScrollRectData valueScrollRectData;
    //scripts
    public Tweener valueTweener;
    public List<UIEventDelegate.EventDelegate> valueTrigger;

    /// <summary>
    /// The defaults give a new rule an equality test against a Windows, English, full-battery,
    /// landscape desktop setup. They also create the data objects and trigger list, so the effects
    /// that use them do not start out null.
    /// </summary>
    public InfoCausesAndEffect()
    {
        //misc
        comparorType = ComparorTypes.isEqualTo;
        //platform type
        triggerPlatform = RuntimePlatform.WindowsPlayer;
        triggerSystemLanguage = SystemLanguage.English;
        triggerUnityVersion = "5.6.2f1";
        triggerVersion = "1.0";
        //battery
        triggerBatteryLevel = 1;
        triggerBatteryStatus = BatteryStatus.Full;
        //device
        triggerDeviceType = DeviceType.Desktop;
        //screen settings
        triggerScreenOrientation = ScreenOrientation.LandscapeLeft;

        //texts
        valueText = "put value here...";
        // Font size starts at 1, so an unedited fontSize rule sets text to size 1.
        valueFontSize = 1;
        //data
        valueRectTransformData = new RectTransformData();
        valueScrollRectData = new ScrollRectData();
        //scripts
        valueTrigger = new List<UIEventDelegate.EventDelegate>();
    }

    /// <summary>
    /// Unity stores this enum by its number, so inserting or reordering entries changes what saved
    /// rules mean.
    /// </summary>
    public enum Causes : int
    {
        isEditor,
        isMobilePlatform,
        isWebPlayer,
        platform,
        systemLanguage,
        unityVersion,
        version,
        batteryLevel,
        batteryStatus,
        deviceType,
        fullscreen,
        screenOrientation,
        networkReachability,
        nothing
    }

    /// <summary>
    /// Stored by number in the same way as Causes, so the saved number picks the comparison.
    /// </summary>
    public enum ComparorTypes : int
    {
        isLessThan,
        isGreaterThan,
        isLessThanOrEqual,
        isGreaterThanOrEqual,
        isEqualTo,
        isNot
    }

    /// <summary>
    /// Each cause routes to the overload that matches its value's type. Enum values are cast to
    /// int, so ordering choices compare their declared numbers. Causes.nothing always passes, and
    /// any unmatched value falls through to false.
    /// </summary>
    public bool Passes
    {
        get
        {
            bool result = false;
            switch (cause)
            {
                case Causes.isEditor: result = GetPasses(comparorType, Application.isEditor, triggerEditor);
                    break;

                case Causes.isMobilePlatform: result = GetPasses(comparorType, Application.isMobilePlatform, triggerMobilePlatform);
                    break;

                // Web player here means WebGL: the value is true only when the running platform is
                // WebGLPlayer.
                case Causes.isWebPlayer: result = GetPasses(comparorType, Application.platform == RuntimePlatform.WebGLPlayer, triggerWebPlayer);
                    break;

                case Causes.platform:
                    // Example: isLessThan passes when the running platform's enum number is lower
                    // than the trigger's; it does not use any grouping of platforms.
                    result = GetPasses(comparorType, (int)Application.platform, (int)triggerPlatform);
                    break;

                case Causes.systemLanguage:
                    result = GetPasses(comparorType, (int)Application.systemLanguage, (int)triggerSystemLanguage);
                    break;

                // Version strings go to the string overload, so ordering choices compare length
                // only.
                case Causes.unityVersion: result = GetPasses(comparorType, Application.unityVersion, triggerUnityVersion);
                    break;

                case Causes.version: result = GetPasses(comparorType, Application.version, triggerVersion);
                    break;

                //battery
                case Causes.batteryLevel: result = GetPasses(comparorType, SystemInfo.batteryLevel, triggerBatteryLevel);
                    break;

                // Battery status, device type, orientation and reachability are cast to int in the
                // same way as platform.
                case Causes.batteryStatus: result = GetPasses(comparorType, (int)SystemInfo.batteryStatus, (int)triggerBatteryStatus);
                    break;

                //device
                case Causes.deviceType:
                    result = GetPasses(comparorType, (int)SystemInfo.deviceType, (int)triggerDeviceType);
                    break;

                //screen settings
                case Causes.fullscreen: result = GetPasses(comparorType, Screen.fullScreen, triggerFullscreen);
                    break;

                case Causes.screenOrientation:
                    result = GetPasses(comparorType, (int)Screen.orientation, (int)triggerScreenOrientation);
                    break;

                //network
                case Causes.networkReachability:
                    result = GetPasses(comparorType, (int)Application.internetReachability, (int)triggerNetworkReachability);
                    break;

                case Causes.nothing:
                    result = true;
                    break;
            }
            return result;
        }
    }

    /// <summary>
    /// Booleans support only equality and inequality; any ordering choice returns false, so a bool
    /// cause set to isLessThan never passes.
    /// </summary>
    bool GetPasses(ComparorTypes comparorType, bool valueA, bool valueB)
    {
        bool result = false;
        switch (comparorType)
        {
            case ComparorTypes.isEqualTo:
                result = (valueA == valueB) ? true : false;
                break;
            case ComparorTypes.isNot:
                result = (valueA != valueB) ? true : false;
                break;
        }
        return result;
    }

    /// <summary>
    /// Every enum cause arrives here as its number, and every comparorType is handled.
    /// </summary>
    bool GetPasses(ComparorTypes comparorType, int valueA, int valueB)
    {
        bool result = false;
        switch (comparorType)
        {
            case ComparorTypes.isLessThan:
                result = (valueA < valueB) ? true : false;
                break;
            case ComparorTypes.isGreaterThan:
                result = (valueA > valueB) ? true : false;
                break;
            case ComparorTypes.isLessThanOrEqual:
                result = (valueA <= valueB) ? true : false;
                break;
            case ComparorTypes.isGreaterThanOrEqual:
                result = (valueA >= valueB) ? true : false;
                break;
            case ComparorTypes.isEqualTo:
                result = (valueA == valueB) ? true : false;
                break;
            case ComparorTypes.isNot:
                result = (valueA != valueB) ? true : false;
                break;
        }
        return result;
    }

    /// <summary>
    /// Equality uses Mathf.Approximately, so tiny float differences still count as equal, for
    /// example a device reading of 0.6187 against a stored 0.6187.
    /// </summary>
    bool GetPasses(ComparorTypes comparorType, float valueA, float valueB)
    {
        bool result = false;
        switch (comparorType)
        {
            case ComparorTypes.isLessThan:
                result = (valueA < valueB) ? true : false;
                break;
            case ComparorTypes.isGreaterThan:
                result = (valueA > valueB) ? true : false;
                break;
            case ComparorTypes.isLessThanOrEqual:
                result = (valueA <= valueB) ? true : false;
                break;
            case ComparorTypes.isGreaterThanOrEqual:
                result = (valueA >= valueB) ? true : false;
                break;
            case ComparorTypes.isEqualTo:
                result = (Mathf.Approximately(valueA, valueB)) ? true : false;
                break;
            case ComparorTypes.isNot:
                result = (!Mathf.Approximately(valueA, valueB)) ? true : false;
                break;
        }
        return result;
    }

    /// <summary>
    /// Ordering choices compare lengths, not text: "1.10" counts as greater than "1.9" because it
    /// has four characters against three. Equality compares the full text. For ordering, both
    /// strings must be non-null, since Length is read.
    /// </summary>
    bool GetPasses(ComparorTypes comparorType, string valueA, string valueB)
    {
        bool result = false;
        switch (comparorType)
        {
            case ComparorTypes.isLessThan:
                result = (valueA.Length < valueB.Length) ? true : false;
                break;
            case ComparorTypes.isGreaterThan:
                result = (valueA.Length > valueB.Length) ? true : false;
                break;
            case ComparorTypes.isLessThanOrEqual:
                result = (valueA.Length <= valueB.Length) ? true : false;
                break;
            case ComparorTypes.isGreaterThanOrEqual:
                result = (valueA.Length >= valueB.Length) ? true : false;
                break;
            case ComparorTypes.isEqualTo:
                result = (valueA == valueB) ? true : false;
                break;
            case ComparorTypes.isNot:
                result = (valueA != valueB) ? true : false;
                break;
        }
        return result;
    }

    /// <summary>
    /// Stored by number like Causes, so the order of entries must stay stable.
    /// </summary>
    public enum Effects : int
    {
        active,
        enabled,
        position,
        rotation,
        scale,
        sprite,
        texture2D,
        text,
        fontSize,
        rectTransformData,
        scrollRectData,
        Tweener,
        trigger
    }

    /// <summary>
    /// Does nothing unless Passes is true. Each effect expects the target to carry the matching
    /// component (Behaviour, Image, RawImage, UiText, RectTransform or ScrollRect), because the
    /// component returned is used directly.
    /// </summary>
    public void TrigerCausesAndEffect(GameObject target)
    {
        if (!Passes) return;

        switch (effect)
        {
            case Effects.active: target.SetActive(valueActive);
                break;
            // GetComponent<Behaviour> takes the first Behaviour on the object, so if there are
            // several, only that one is switched.
            case Effects.enabled: target.GetComponent<Behaviour>().enabled = valueEnabled;
                break;

            case Effects.position:
                // Position and scale are set locally, while rotation is set in world space.
                target.transform.localPosition = valuePosition;
                break;
            case Effects.rotation:
                target.transform.eulerAngles = valueRotation;
                break;
            case Effects.scale:
                target.transform.localScale = valueScale;
                break;

            case Effects.sprite:
                target.GetComponent<Image>().sprite = valueSprite;
                break;
            case Effects.texture2D: target.GetComponent<RawImage>().texture = valueTexture2D;
                break;

            case Effects.text: target.GetComponent<UiText>().Text = valueText;
                break;
            // Font size goes to the TextMeshPro component behind UiText, not to UiText itself.
            case Effects.fontSize: target.GetComponent<UiText>().GetTextMeshProUGUI.fontSize = valueFontSize;
                break;
            case Effects.rectTransformData: valueRectTransformData.ApplyToThisDataToThatRectTransform
                    (target.GetComponent<RectTransform>());
                break;
            case Effects.scrollRectData: valueScrollRectData.ApplyToThisDataToThatScrollRect
                    (target.GetComponent<ScrollRect>());
                break;
            // The tweener runs on its own; target is not used.
            case Effects.Tweener: valueTweener.TriggerTweener();
                break;
            case Effects.trigger: if(valueTrigger.Count > 0)
                {
                    UIEventDelegate.EventDelegate.Execute(valueTrigger);
                }
                break;
        }
    }
}
