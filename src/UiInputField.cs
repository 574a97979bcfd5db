#if !UNITY_4_7
using TMPro;
#else
using UnityEngine.UI;
#endif

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AddComponentMenu("UI/Exended/Input Field")]
[RequireComponent(typeof(TMP_InputField))]
public class UiInputField : UiBase
{
    [SerializeField]
    bool clearOnVisible;

    [SerializeField]
    LayoutElementData ledClose;

    [SerializeField]
    bool canClear = true;

    [SerializeField]
    int characterLimit = 140;

    bool started;

    TMP_InputField tmpInputField;

    UiText utPlaceholder;

    void OnEnable()
    {
        if (clearOnVisible)
        {
            Clear();
            return;
        }

        if (!started)
        {
            Start();
        }

        enabled = false;
    }

    void Start()
    {
        started = true;

        if (characterLimit > 0)
        {
            GetInputField.characterLimit = characterLimit;
        }

        GetInputField.onSelect.AddListener(OnSelect);
        GetInputField.onDeselect.AddListener(OnDeselect);
        GetInputField.onEndEdit.AddListener(OnEndEdit);
        GetInputField.onSubmit.AddListener(OnSubmit);
        GetInputField.onValueChanged.AddListener(OnValueChanged);
    }

    public TMP_InputField GetInputField
    {
        get
        {
            if (!tmpInputField)
            {
                tmpInputField = GetComponent<TMP_InputField>();
            }

            return tmpInputField;
        }
    }

    public UiText GetPlaceholderText
    {
        get
        {
            if (!utPlaceholder)
            {
                utPlaceholder = GetInputField.placeholder.GetComponent<UiText>();
            }

            return utPlaceholder;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return (string.IsNullOrEmpty(GetValueWithNoSpaces));
        }
    }

    public string GetValue
    {
        get
        {
            return GetInputField.text;
        }
    }

    public string GetValueWithNoSpaces
    {
        get
        {
            return Common.ReturnThisStringWith(GetValue, true, false, false);
        }
    }

    public void SetValueToThis(string valueToSet)
    {
        if (string.IsNullOrEmpty(valueToSet))
        {
            Clear();
            return;
        }

        GetInputField.text = valueToSet;
        GetInputField.ForceLabelUpdate();
    }

    void ToggleClearButton(bool state)
    {
        if (!canClear)
        {
            return;
        }

        ledClose.preferredWidth = state ? 40 : 0;
        TweenThis.TweenLayoutElementData(ledClose.layoutElementSource.gameObject, ledClose, 0.25f, 0, Eases.easeInAndOut, null, CancelTweenIfTweeningTypes.cancelIfTweening);
    }

    public bool FailIfEmpty()
    {
        bool ifFail = IsEmpty;

        if (ifFail)
        {
            OnFail();
        }

        return ifFail;
    }

    public bool FailIfContainsMatchesThisState(string containsValue, bool thisState)
    {
        bool ifFail = FailIfEmpty();

        if (!ifFail)
        {
            ifFail = (GetValue.Contains(containsValue) == thisState);

            if (ifFail)
            {
                OnFail();
            }
        }

        return ifFail;
    }

    public void OnFail()
    {
        GetSfx.PlaySound(Sounds.invalid, false, 1);

        TweenThis.TweenColorText(GetInputField.textComponent.rectTransform, Color.red, 1f, 0,
                                 Eases.comeBackButHangInMiddle, null, CancelTweenIfTweeningTypes.cancelIfTweening);
        TweenThis.TweenColorText(GetPlaceholderText.GetRectTransform, Color.red, 1f, 0,
                                 Eases.comeBackButHangInMiddle, null, CancelTweenIfTweeningTypes.cancelIfTweening);
    }

    public void Clear()
    {
        GetInputField.text = string.Empty;
        ToggleClearButton(false);
    }

    void OnSelect(string param)
    {
        ToggleClearButton(true);
    }

    void OnDeselect(string param)
    {
        ToggleClearButton(!string.IsNullOrEmpty(GetValue));
    }

    void OnEndEdit(string param)
    {
        ToggleClearButton(!string.IsNullOrEmpty(GetValue));
    }

    void OnSubmit(string param)
    {
        ToggleClearButton(!string.IsNullOrEmpty(GetValue));
    }

    void OnValueChanged(string param)
    {
        ToggleClearButton(!string.IsNullOrEmpty(GetValue));
    }
}
