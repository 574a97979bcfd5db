/*
 * Holds one serializable reference to a UI component, image or sprite, and derives an identifier
 * and a type from whichever field is set. GetId and GetUiType both fill their caches through
 * CacheValue on first use and then return the cached values. HasValue only reports whether any
 * field is set and does not touch the caches. When several fields are set, the one checked last in
 * CacheValue wins.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class InfoUiDictionary : SerializableBase
{
    public RectTransform	valueRectTransform;
    public CanvasGroup		valueCanvasGroup;
    public UiButton			valueButton;
    public UiScrollView		valueScrollView;
    public UiSlider			valueSlider;
    public UiToggle			valueToggle;
    public UiDropdown		valueDropdown;
    public Image			valueImage;
    public RawImage			valueRawImage;
    public UiInputField		valueInputField;
    public UiStepper		valueStepper;
    public UiText			valueText;
    public UiToggleGroup    valueToggleGroup;
    public Sprite			valueSprite;

    /// <summary>
    /// CacheValue fills this together with typeChache, and neither is ever reset, so reassigning a
    /// field after the first read leaves the old id and type in place.
    /// </summary>
    string idCache;
    Type typeChache;

   /// <summary>
   /// Returns the cached name only when it is non-empty; otherwise it runs CacheValue again. An
   /// entry with no value, or one whose object has an empty name, repeats the scan and its error
   /// log on every read.
   /// </summary>
   public string GetId
    {
        get
        {
            if(!String.IsNullOrEmpty(idCache))
                return idCache;
            
            CacheValue();
            return idCache;
        }
    }


    /// <summary>
    /// A null cache means no scan has found a value yet, so for an empty entry each call rescans,
    /// logs and returns null.
    /// </summary>
    public Type GetUiType
    {
        get
        {
            if(typeChache != null)
                return typeChache;
            
            CacheValue();
            return typeChache;
        }
    }


    /// <summary>
    /// Stops at the first non-null field in declaration order; it reads no names and logs nothing.
    /// </summary>
    public bool HasValue
    {
        get
        {
            if(valueRectTransform != null)
                return true;

            if(valueCanvasGroup != null)
                return true;

            if(valueButton != null)
                return true;

            if(valueScrollView != null)
                return true;

            if(valueSlider != null)
                return true;

            if(valueToggle != null)
                return true;

            if(valueDropdown != null)
                return true;

            if(valueImage != null)
                return true;

            if(valueRawImage != null)
                return true;

            if(valueInputField != null)
                return true;

            if(valueStepper != null)
                return true;

            if(valueText != null)
                return true;

            if(valueToggleGroup != null)
                return true;

            if(valueSprite != null)
                return true;

            return false;
        }
    }


    /// <summary>
    /// Tests every field without stopping, so each later match overwrites earlier ones: with
    /// valueButton and valueText both set, the id becomes the text's name and the type becomes
    /// UiText. Unity's implicit bool conversion is false for unassigned references.
    /// </summary>
    void CacheValue()
    {
        if(valueRectTransform)
        {
            idCache = valueRectTransform.name;
            typeChache = typeof(RectTransform);
        }

        if(valueCanvasGroup)
        {
            idCache = valueCanvasGroup.name;
            typeChache = typeof(CanvasGroup);
        }

        if(valueButton)
        {
            idCache = valueButton.name;
            typeChache = typeof(UiButton);
        }

        if(valueScrollView)
        {
            idCache = valueScrollView.name;
            typeChache = typeof(UiScrollView);
        }

        if(valueSlider)
        {
            idCache = valueSlider.name;
            typeChache = typeof(UiSlider);
        }

        if(valueToggle)
        {
            idCache = valueToggle.name;
            typeChache = typeof(UiToggle);
        }

        if(valueDropdown)
        {
            idCache = valueDropdown.name;
            typeChache = typeof(UiDropdown);
        }
        
        if(valueImage)
        {
            idCache = valueImage.name;
            typeChache = typeof(Image);
        }

        if(valueRawImage)
        {
            idCache = valueRawImage.name;
            typeChache = typeof(RawImage);
        }

        if(valueInputField)
        {
            idCache = valueInputField.name;
            typeChache = typeof(UiInputField);
        }

        if(valueStepper)
        {
            idCache = valueStepper.name;
            typeChache = typeof(UiStepper);
        }

        if(valueText)
        {
            idCache = valueText.name;
            typeChache = typeof(UiText);
        }

        if(valueToggleGroup)
        {
            idCache = valueToggleGroup.name;
            typeChache = typeof(UiToggleGroup);
        }

        // Checked last, so a sprite overrides any component set alongside it.
        if(valueSprite)
        {
            idCache = valueSprite.name;
            typeChache = typeof(Sprite);
        }

        // This is also true when the matched object's name is empty, so an entry can be reported
        // as empty while HasValue is true.
        if(String.IsNullOrEmpty(idCache))
            Debug.LogError("A InfoUiDictionary entry has no values!");
    }

}
