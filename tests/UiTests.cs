/*
 * Builds the project's UI components in code on plain GameObjects and checks how each one behaves
 * when driven the way a player would drive it. Most tests attach a Probe to the component's
 * toTrigger list and configure everything before the first Host.Step. They then act on the Unity
 * control underneath and advance time with Host.Step or Host.Run to sample tweens, fades and
 * layout results. Helper builders assemble the hierarchies, and private fields are filled by name
 * through Set. Scroll views and scrollbars get a ManagerCoroutine from Coroutines before they are
 * added.
 */
using System;
using System.Linq;
using Lean;
using TMPro;
using UIEventDelegate;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The UI controls built as a scene holds them, driven as the player does
/// (a click is onClick.Invoke, a pick sets value, typing sets text), stepped through the host.
/// </summary>
public class UiTests : EngineTest
{
    // What a scene's event list names: a behaviour counting calls of its method.
    public class Probe : MonoBehaviour
    {
        /// <summary>
        /// Incremented once per call of Hit, so each test reads it as the number of times the
        /// component ran its event list.
        /// </summary>
        public int hits;

        /// <summary>
        /// Private and parameterless; it is reached only through an EventDelegate naming it "Hit",
        /// so renaming it silently breaks every Listen-based count.
        /// </summary>
        void Hit()
        {
            hits++;
        }
    }

    /// <summary>
    /// Creates a named rect object of the given size, 100 by 100 by default, and optionally parents
    /// it. SetParent with worldPositionStays false keeps the local size and position instead of
    /// adjusting them for the parent's transform.
    /// </summary>
    static GameObject Ui(string name, GameObject parent = null, float width = 100, float height = 100)
    {
        GameObject go = new GameObject(name);
        RectTransform rt = go.AddComponent<RectTransform>();
        rt.sizeDelta = new Vector2(width, height);
        // Unity's bool conversion of GameObject, so a null parent leaves the object at the scene
        // root.
        if (parent)
        {
            rt.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>
    /// A UiText on its own 100 by 100 rect object, optionally under a parent.
    /// </summary>
    static UiText Text(string name, GameObject parent = null)
    {
        return Ui(name, parent).AddComponent<UiText>();
    }

    /// <summary>
    /// The probe lives on a separate object and is added to the component's toTrigger list, so its
    /// hits count only what that component invokes.
    /// </summary>
    static Probe Listen(UiBase ui)
    {
        Probe probe = new GameObject("Probe").AddComponent<Probe>();
        ui.toTrigger.List.Add(new EventDelegate(probe, "Hit"));
        return probe;
    }

    /// <summary>
    /// Scroll views spawn their bars from this prefab. The test at 339 shows that two axes sharing
    /// one prefab still get two distinct instances.
    /// </summary>
    static UiScrollbar BarPrefab()
    {
        return Host.NewPrefab("Bar").AddComponent<UiScrollbar>();
    }

    /// <summary>
    /// Scroll views, scroll snaps and scrollbars here are created only after this object exists.
    /// </summary>
    static void Coroutines()
    {
        new GameObject("Coroutines").AddComponent<ManagerCoroutine>();
    }

    // A scroll snap over a content; its scroll view takes its one scrollbar from a prefab.
    static UiScrollSnap Snap(float width, float height, bool vertical, out RectTransform content)
    {
        Coroutines();
        GameObject root = Ui("Snap", null, width, height);
        UiScrollSnap snap = root.AddComponent<UiScrollSnap>();
        // Read back with GetComponent after adding UiScrollSnap, so adding the snap brings a
        // ScrollRect and a UiScrollView with it.
        ScrollRect scroll = root.GetComponent<ScrollRect>();
        scroll.horizontal = !vertical;
        scroll.vertical = vertical;
        // Only the scrolling axis gets a scrollbar source.
        Set(root.GetComponent<UiScrollView>(), vertical ? "sourceScrollbarVertical" : "sourceScrollbarHorizontal", BarPrefab());
        // The content starts as a 100 by 100 child; callers resize, anchor and fill it.
        content = scroll.content = Ui("Content", root).GetComponent<RectTransform>();
        return snap;
    }

    // 400 wide over three 300-wide pages in a row spaced 20, the content anchored to the left.
    static UiScrollSnap Row(out RectTransform content)
    {
        UiScrollSnap snap = Snap(400, 300, false, out content);
        // 940 is three 300-wide pages plus two gaps of 20, so the layout has no spare width to
        // spread.
        content.sizeDelta = new Vector2(940, 300);
        // Anchored and pivoted on the left, so anchoredPosition.x is the content's left edge
        // measured from the viewport's left edge. Page i then centres at x = 200 - (150 + 320i):
        // 50, -270 and -590.
        content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 0.5f);
        content.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 20;
        for (int i = 0; i < 3; i++)
        {
            LayoutElement page = Ui("Page" + i, content.gameObject).AddComponent<LayoutElement>();
            page.preferredWidth = 300;
            page.preferredHeight = 300;
        }
        // Shows the current page over the page count, as "2/3".
        snap.tPages = Text("Pages");
        return snap;
    }

    /// <summary>
    /// A scale above 1.2 is read as mid-wiggle; callers sample 0.125 s after the trigger, when the
    /// scale is asserted to exceed that.
    /// </summary>
    static bool Wiggling(GameObject go)
    {
        return go.transform.localScale.x > 1.2f;
    }

    [Fact]
    public void ButtonClickRunsItsEventsThenItsChangeEffect()
    {
        UiButton button = Ui("Button").AddComponent<UiButton>();
        button.changeEffectType = UiBase.ChangeEffectTypes.Wiggle;
        Probe probe = Listen(button);
        Host.Step();

        // The click runs the event list immediately; the wiggle is then visible at 0.125 s and
        // settled back to scale 1 by 0.625 s.
        button.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, probe.hits);
        Host.Run(0.125f);
        Assert.True(Wiggling(button.gameObject));
        Host.Run(0.5f);
        Assert.Equal(1f, button.transform.localScale.x, 3);
    }

    [Fact]
    public void BlockedTriggerSkipsEventsAndEffect_WiggleOnSelectStillPlays_UnknownEffectLogs()
    {
        UiButton button = Ui("Button").AddComponent<UiButton>();
        button.blockTrigger = true;
        // A value the effect switch rejects; the log at 133 prints it as 7.
        button.changeEffectType = (UiBase.ChangeEffectTypes)7;
        // Wiggle on select plays even while the trigger is blocked, as the assertion at 127 shows.
        Set(button, "wiggleOnSelect", true);
        Probe probe = Listen(button);
        Host.Step();

        button.GetComponent<Button>().onClick.Invoke();
        Host.Run(0.125f);
        Assert.Equal(0, probe.hits);
        Assert.True(Wiggling(button.gameObject));
        // While blocked, neither the events nor the unsupported-effect check run, so nothing is
        // logged.
        Assert.False(Logged("does not support"));

        button.blockTrigger = false;
        // Unblocked, the same click runs the events once and reaches the effect switch, which logs
        // the unsupported type.
        button.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, probe.hits);
        Assert.True(Logged("OnTrigger does not support a changeEffectType of: 7"));
    }

    [Fact]
    public void ToggleChangeRunsEventsAndWigglesItsGraphic()
    {
        UiToggle toggle = Ui("Toggle").AddComponent<UiToggle>();
        GameObject check = Ui("Check", toggle.gameObject);
        toggle.GetToggle.graphic = check.AddComponent<Image>();
        Set(toggle, "wiggleOnChange", true);
        Probe probe = Listen(toggle);
        Host.Step();

        // Unity's Toggle notifies only when isOn actually changes, so the repeated true is silent.
        // True then false gives 2 hits.
        toggle.GetToggle.isOn = true;
        toggle.GetToggle.isOn = true;
        toggle.GetToggle.isOn = false;
        Assert.Equal(2, probe.hits);
        Host.Run(0.125f);
        // The wiggle is applied to the toggle's check graphic, not to the toggle's own object.
        Assert.True(Wiggling(check));
        Assert.False(Wiggling(toggle.gameObject));
    }

    // Three segments with their images, labels and values "v0".."v2"; sprites in field order.
    static UiToggleGroup Group(out UiToggleGroupElement[] elements, out Sprite[] sprites)
    {
        GameObject root = Ui("Group");
        UiToggleGroup group = root.AddComponent<UiToggleGroup>();
        elements = new UiToggleGroupElement[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject t = Ui("Toggle" + i, root);
            // Each segment is one object carrying the toggle and its image, with a label child.
            elements[i] = new UiToggleGroupElement { uToggle = t.AddComponent<UiToggle>(), iToggle = t.AddComponent<Image>(), uText = Text("Label", t), valueIfTrue = "v" + i };
        }
        Set(group, "toggleGroupElements", elements);
        // Yellow is the label colour asserted for segments that are off; the on segment's label is
        // white.
        Set(group, "color", Color.yellow);
        // Sprite indexes follow this order: 0 to 2 are left, middle and right when on, and 3 to 5
        // are the same when off.
        string[] names = { "iLeftOn", "iMiddleOn", "iRightOn", "iLeftOff", "iMiddleOff", "iRightOff" };
        sprites = new Sprite[6];
        for (int i = 0; i < 6; i++)
        {
            // One-pixel sprites; the assertions only compare which sprite each image holds.
            sprites[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            Set(group, names[i], sprites[i]);
        }
        return group;
    }

    [Fact]
    public void ToggleGroupTurnsOnOneAndRestylesTheSegments()
    {
        UiToggleGroupElement[] e;
        Sprite[] s;
        UiToggleGroup group = Group(out e, out s);
        Probe probe = Listen(group);
        Host.Step();

        // Index 1 turns on the middle only, giving left off, middle on and right off: s[3], s[1],
        // s[5]. The group fires exactly one event.
        group.SetOnlyThisToggleToTrue(1);
        Assert.Equal(new[] { false, true, false }, e.Select(x => x.uToggle.GetIsOn));
        Assert.Equal("v1", group.GetValueAsString);
        Assert.Equal(1, group.GetValueAsInt);
        // In the middle both directions are open; on the last segment CanGoUp is false, and on the
        // first CanGoDown is false.
        Assert.True(group.CanGoUp && group.CanGoDown);
        Assert.Equal(new[] { s[3], s[1], s[5] }, e.Select(x => x.iToggle.sprite));
        Assert.Equal(new[] { Color.yellow, Color.white, Color.yellow }, e.Select(x => x.uText.GetTextMeshProUGUI.color));
        Assert.Equal(1, probe.hits);

        // Selecting by value string picks index 2, so only the right segment uses its on sprite.
        group.SetOnlyThisToggleToTrue("v2");
        Assert.False(group.CanGoUp);
        Assert.Equal(new[] { s[3], s[4], s[2] }, e.Select(x => x.iToggle.sprite));

        // Selecting by toggle reference selects the first segment, whose on sprite is s[0].
        group.SetOnlyThisToggleToTrue(e[0].uToggle);
        Assert.False(group.CanGoDown);
        Assert.Equal(s[0], e[0].iToggle.sprite);

        // SetInteractable reaches every segment's toggle.
        group.SetInteractable(false);
        Assert.All(e, x => Assert.False(x.uToggle.GetToggle.interactable));
    }

    [Fact]
    public void NoMatchingIndexOrValueTurnsEveryToggleOff()
    {
        UiToggleGroupElement[] e;
        Sprite[] s;
        UiToggleGroup group = Group(out e, out s);
        // Starts from a valid selection so the following calls have something to clear.
        group.SetOnlyThisToggleToTrue(2);

        // Index 3 is past the last segment: every toggle goes off and all off sprites are shown.
        // GetValueAsInt gives 0, the same as when the first segment is on.
        group.SetOnlyThisToggleToTrue(3);
        Assert.Equal(string.Empty, group.GetValueAsString);
        Assert.Equal(0, group.GetValueAsInt);
        Assert.False(group.CanGoDown);
        Assert.Equal(new[] { s[3], s[4], s[5] }, e.Select(x => x.iToggle.sprite));

        // An unknown value string clears a selection the same way an out-of-range index does.
        group.SetOnlyThisToggleToTrue(1);
        group.SetOnlyThisToggleToTrue("nothing");
        Assert.Equal(string.Empty, group.GetValueAsString);
    }

    [Fact]
    public void DropdownReplacesOptionsStripsTagsAndRunsEventsOnAPick()
    {
        UiDropdown dropdown = Ui("Dropdown").AddComponent<UiDropdown>();
        TMP_Dropdown tmp = dropdown.GetComponent<TMP_Dropdown>();
        // An existing option that SetValues must replace; the check at 237 sees only the two new
        // ones.
        tmp.options.Add(new TMP_Dropdown.OptionData { text = "old" });
        Probe probe = Listen(dropdown);
        Host.Step();

        // The option keeps its markup as given. GetValueAsString strips both angle and square
        // bracket tags, so "<b>a</b>: [i]x[/i]" reads as "a: x".
        dropdown.SetValues(new[] { "plain", "<b>a</b>: [i]x[/i]" });
        Assert.Equal(new[] { "plain", "<b>a</b>: [i]x[/i]" }, tmp.options.Select(o => o.text));
        // Setting the TMP_Dropdown value triggers one event run and moves the component's index to
        // 1.
        tmp.value = 1;
        Assert.Equal(1, probe.hits);
        Assert.Equal(1, dropdown.GetValueAsInt);
        Assert.Equal("a: x", dropdown.GetValueAsString);
    }

    // An input field with its text, placeholder and clear button, as the scene loads it.
    static UiInputField Field(int characterLimit, out LayoutElement clearButton)
    {
        GameObject go = Ui("Input");
        // Kept inactive while components and fields are set, so Unity's Awake and OnEnable run
        // only at 257, with the fields already filled.
        go.SetActive(false);
        UiInputField field = go.AddComponent<UiInputField>();
        TMP_InputField tmp = field.GetInputField;
        tmp.textComponent = Text("Text", go).GetTextMeshProUGUI;
        tmp.placeholder = Text("Placeholder", go).GetTextMeshProUGUI;
        clearButton = Ui("Clear", go).AddComponent<LayoutElement>();
        // The clear button starts collapsed at zero width.
        clearButton.preferredWidth = 0;
        // The clear button is reached through this LayoutElementData wrapper around its
        // LayoutElement.
        Set(field, "ledClose", new LayoutElementData { layoutElementSource = clearButton });
        Set(field, "characterLimit", characterLimit);
        go.SetActive(true);
        return field;
    }

    [Fact]
    public void InputFieldCutsToItsLimitAndTweensTheClearButtonWithTheText()
    {
        LayoutElement clear;
        UiInputField field = Field(5, out clear);

        // With a limit of 5, "hello world" is stored as "hello". Once text is present, the clear
        // button's width tweens to 40 within 0.3 s.
        field.GetInputField.text = "hello world";
        Assert.Equal("hello", field.GetValue);
        Host.Run(0.3f);
        Assert.Equal(40f, clear.preferredWidth, 3);

        // Clearing empties the field and tweens the clear button back to zero width.
        field.Clear();
        Host.Run(0.3f);
        Assert.Equal(0f, clear.preferredWidth, 3);
        Assert.True(field.IsEmpty);

        // Setting a value updates the displayed text. GetValueWithNoSpaces removes the spaces, so
        // "a b" reads as "ab".
        field.SetValueToThis("a b");
        Assert.Equal("a b", field.GetInputField.textComponent.text);
        Assert.Equal("ab", field.GetValueWithNoSpaces);
        // A null value is stored as an empty string.
        field.SetValueToThis(null);
        Assert.Equal(string.Empty, field.GetValue);
    }

    [Fact]
    public void FailingChecksPlayTheInvalidSoundOnceAndRedTheText()
    {
        ManagerSfx sfx = new GameObject("Sfx").AddComponent<ManagerSfx>();
        // A mixer with a Master and an Sfx group lets the manager play the invalid clip registered
        // on the next lines.
        sfx.SetAudioMixer(Host.NewAudioMixer("Mixer", new[] { "Master", "Master/Sfx" }, ("Sfx", 0f)));
        // 44100 samples at 44100 Hz make a one-second clip. Since no time passes between checks,
        // every earlier play is still running, and the count climbs 1, 2, 3, 4.
        AudioClip invalid = AudioClip.Create("invalid", 44100, 1, 44100, false);
        sfx.AddSoundEntry(new SoundEntry { sound = Sounds.invalid, soundClip = invalid });
        LayoutElement clear;
        UiInputField field = Field(140, out clear);
        Host.Step();
        // Counts every AudioSource in the scene currently playing the invalid clip.
        Func<int> playing = () => UnityEngine.Object.FindObjectsOfType<AudioSource>().Count(a => a.isPlaying && a.clip == invalid);

        // Whitespace only counts as empty for FailIfEmpty.
        field.SetValueToThis("   ");
        Assert.True(field.FailIfEmpty());
        Assert.Equal(1, playing());
        field.SetValueToThis("ab");
        // A passing check plays nothing; the count stays at 1 until the next failure.
        Assert.False(field.FailIfEmpty());
        // The check fails when "contains the string" equals the given state. "ab" lacks "@", so
        // false equals false and it fails. "a@b" fails only for true, and the cleared field fails
        // again for false.
        Assert.True(field.FailIfContainsMatchesThisState("@", false));
        Assert.Equal(2, playing());
        field.SetValueToThis("a@b");
        Assert.False(field.FailIfContainsMatchesThisState("@", false));
        Assert.True(field.FailIfContainsMatchesThisState("@", true));
        Assert.Equal(3, playing());
        field.Clear();
        Assert.True(field.FailIfContainsMatchesThisState("@", false));
        Assert.Equal(4, playing());

        // After the failures, text and placeholder are red at 0.5 s and the text is back to white
        // by 1.1 s.
        Host.Run(0.5f);
        Assert.Equal(Color.red, field.GetInputField.textComponent.color);
        Assert.Equal(Color.red, field.GetPlaceholderText.GetTextMeshProUGUI.color);
        Host.Run(0.6f);
        Assert.Equal(Color.white, field.GetInputField.textComponent.color);
    }

    [Fact]
    public void SliderAndScrollViewRunEvents_ScrollViewGivesEachAxisAPooledScrollbar()
    {
        UiSlider slider = Ui("Slider").AddComponent<UiSlider>();
        Probe slid = Listen(slider);
        Coroutines();
        GameObject view = Ui("View", null, 200, 200);
        UiScrollView scrollView = view.AddComponent<UiScrollView>();
        ScrollRect scroll = view.GetComponent<ScrollRect>();
        scroll.content = Ui("Content", view, 400, 400).GetComponent<RectTransform>();
        // Both axes take the same prefab; the check at 339 proves each axis gets its own spawned
        // bar.
        UiScrollbar source = BarPrefab();
        Set(scrollView, "sourceScrollbarHorizontal", source);
        Set(scrollView, "sourceScrollbarVertical", source);
        Probe scrolled = Listen(scrollView);
        Host.Step();

        slider.GetComponent<Slider>().value = 0.5f;
        Assert.Equal(1, slid.hits);

        RectTransform h = scroll.horizontalScrollbar.GetComponent<RectTransform>();
        RectTransform v = scroll.verticalScrollbar.GetComponent<RectTransform>();
        Assert.NotSame(h, v);
        Assert.All(new[] { h, v }, bar => Assert.Same(view.transform, bar.parent));
        // The horizontal bar stretches along the bottom edge, 10 high with its pivot at the bottom
        // centre. The vertical bar stretches along the right edge, 10 wide with its pivot at the
        // right middle.
        Assert.Equal(new[] { Vector2.zero, Vector2.right, new Vector2(0, 10), new Vector2(0.5f, 0) }, new[] { h.anchorMin, h.anchorMax, h.sizeDelta, h.pivot });
        Assert.Equal(new[] { Vector2.right, Vector2.one, new Vector2(10, 0), new Vector2(1, 0.5f) }, new[] { v.anchorMin, v.anchorMax, v.sizeDelta, v.pivot });

        // Moving the content changes the ScrollRect's position; the scroll view's event is counted
        // only after the next step.
        scroll.content.anchoredPosition = new Vector2(-50, 0);
        Host.Step();
        Assert.Equal(1, scrolled.hits);
    }

    [Fact]
    public void ScrollbarHiddenUntilMoved_FadesInThenOutAfterTheLastMove()
    {
        Coroutines();
        // The default style starts hidden at alpha 0; Always and Never are checked alongside it.
        UiScrollbar bar = Ui("Bar").AddComponent<UiScrollbar>();
        UiScrollbar always = Ui("Always").AddComponent<UiScrollbar>();
        always.displayStyle = UiScrollbar.DisplayStyles.Always;
        UiScrollbar never = Ui("Never").AddComponent<UiScrollbar>();
        never.displayStyle = UiScrollbar.DisplayStyles.Never;
        Host.Step();
        Assert.Equal(0f, bar.GetCanvasGroup.alpha);

        // Twenty-one moves, one per step, bring the default bar to alpha 0.75 while the Never bar
        // stays at 0.
        for (int i = 1; i <= 21; i++)
        {
            bar.GetScrollbar.value = i / 40f;
            always.GetScrollbar.value = i / 40f;
            never.GetScrollbar.value = i / 40f;
            Host.Step();
        }
        Assert.Equal(0.75f, bar.GetCanvasGroup.alpha, 3);
        Assert.Equal(0f, never.GetCanvasGroup.alpha);
        // Alpha holds at 0.75 for 0.1 s after the last move and is back to 0 by 0.4 s, while
        // Always stays at 1.
        Host.Run(0.1f);
        Assert.Equal(0.75f, bar.GetCanvasGroup.alpha, 3);
        Host.Run(0.3f);
        Assert.Equal(0f, bar.GetCanvasGroup.alpha);
        Assert.Equal(1f, always.GetCanvasGroup.alpha);

        // Any later move starts the fade in again.
        bar.GetScrollbar.value = 0;
        Host.Run(0.1f);
        Assert.True(bar.GetCanvasGroup.alpha > 0);
    }

    // A stepper over "1", "2", "Any" with its value label and back/next buttons.
    static UiStepper Stepper(out UiText label)
    {
        UiStepper stepper = Ui("Stepper").AddComponent<UiStepper>();
        // The label sits under the stepper so its wiggle can be checked on its own object.
        label = Text("Value", stepper.gameObject);
        Set(stepper, "tValue", label);
        // Three values; "Any" is not a number, and GetValueAsInt returns -1 for it.
        Set(stepper, "values", new[] { "1", "2", "Any" });
        Set(stepper, "bBack", Ui("Back", stepper.gameObject).AddComponent<Button>());
        Set(stepper, "bNext", Ui("Next", stepper.gameObject).AddComponent<Button>());
        return stepper;
    }

    [Fact]
    public void StepperShowsTermAndValue_StepsClampRunEventsAndWiggle()
    {
        UiText label;
        UiStepper stepper = Stepper(out label);
        Set(stepper, "wiggleOnChange", true);
        Probe probe = Listen(stepper);
        Host.Step();
        // The first display shows the term prefix before the value and fires no event.
        Assert.Equal("<b>Term: </b> 1", label.Text);
        Assert.Equal(0, probe.hits);

        // Three steps from index 0 end at the top, index 2. The third step is clamped yet still
        // counts, so hits reach 3.
        stepper.StepNext();
        stepper.StepNext();
        stepper.StepNext();
        Assert.Equal("<b>Term: </b> Any", label.Text);
        Assert.Equal(-1, stepper.GetValueAsInt);
        Assert.True(stepper.IsAtTop);
        Assert.Equal(3, probe.hits);
        Host.Run(0.125f);
        Assert.True(Wiggling(label.gameObject));

        // Three steps back end at index 0, again counting every call, which brings hits to 6.
        for (int i = 0; i < 3; i++)
        {
            stepper.StepPrevious();
        }
        Assert.Equal(1, stepper.GetValueAsInt);
        Assert.True(stepper.IsAtBottom);
        Assert.Equal(6, probe.hits);
    }

    [Fact]
    public void SetValuesClamp_AltValuesNeedAFittingIndex_MissingValueIsIndexZero()
    {
        UiText label;
        UiStepper stepper = Stepper(out label);
        // Without the term the bold tags stay, empty, in front of the value.
        Set(stepper, "withPreValueTerm", false);
        // The first alt list keeps the default valueIndex; the second asks for index 1, whose
        // value is "6".
        Set(stepper, "altValues", new[] { new UiStepperAltValues { values = new[] { "7", "8" } }, new UiStepperAltValues { values = new[] { "5", "6" }, valueIndex = 1 } });
        Probe probe = Listen(stepper);
        Host.Step();

        // Index 5 on two values clamps to 1 ("b") and, with false, fires nothing. Index -3 clamps
        // to 0 ("a") and, with true, fires once.
        stepper.SetValues(new[] { "a", "b" }, 5, false);
        Assert.Equal("<b></b> b", label.Text);
        stepper.SetValues(new[] { "a", "b" }, -3, true);
        Assert.Equal("a", stepper.GetValueAsString);
        Assert.Equal(1, probe.hits);

        // Switching to an alt list replaces the whole value array.
        stepper.SetToAltValues(0, true);
        Assert.Equal(new[] { "7", "8" }, stepper.GetValues);
        Assert.Equal("<b></b> a", label.Text);
        // The second alt list shows its valueIndex entry, "6".
        stepper.SetToAltValues(1, true);
        Assert.Equal("<b></b> 6", label.Text);
        Assert.Equal(2, probe.hits);

        // A value that is missing reports index 0, the same as the first entry.
        Assert.Equal(1, stepper.GetIndexOfThisValue("6"));
        Assert.Equal(0, stepper.GetIndexOfThisValue("missing"));
        // SetInteractable turns off both the back and next buttons.
        stepper.SetInteractable(false);
        Assert.All(stepper.GetComponentsInChildren<Button>(), b => Assert.False(b.interactable));

        // The alt list is shorter than the index: the index moves to its last value.
        stepper.SetValues(new[] { "a", "b", "c" }, 2, false);
        stepper.SetToAltValues(0, false);
        Assert.Equal("8", stepper.GetValueAsString);
    }

    [Fact]
    public void ScrollSnapSlidesTheContentToCentreEachPage()
    {
        RectTransform content;
        UiScrollSnap snap = Row(out content);
        // With history on, each page move is recorded for GoBackInHistory.
        snap.keepHistory = true;
        int done = -1;
        // The callback receives the index of the page a tween settles on.
        snap.SetOnTweenDoneEventWithIndex(i => done = i);
        Host.Step();

        // Runs one move, lets its tween finish within 0.3 s, then checks the content's x to two
        // decimals and the page label.
        Action<Action, float, string> go = (move, x, pages) =>
        {
            move();
            Host.Run(0.3f);
            Assert.Equal(x, content.anchoredPosition.x, 2);
            Assert.Equal(pages, snap.tPages.Text);
        };
        // Page 1 centres at 150 + 320 = 470 in the content, and the viewport centre is 200, so x =
        // 200 - 470 = -270.
        go(() => snap.GoToScreen(1), -270, "2/3");
        Assert.Equal(1, done);
        go(snap.NextScreen, -590, "3/3");
        // NextScreen on the last page leaves both position and label unchanged.
        go(snap.NextScreen, -590, "3/3");
        go(snap.PreviousScreen, -270, "2/3");
        // History 1, 2, 1: back is page 2, then page 1, then (empty) the first page.
        go(snap.GoBackInHistory, -590, "3/3");
        go(snap.GoBackInHistory, -270, "2/3");
        go(snap.GoBackInHistory, 50, "1/3");
        // GoToTargetName finds the page by its object name; "Page2" is index 2.
        go(() => snap.GoToTargetName("Page2", false), -590, "3/3");
        go(() => snap.GoToGameoObject(content.GetChild(1).gameObject, true), -270, "2/3");
        // Dragged so that page 2 is nearest the centre.
        content.anchoredPosition = new Vector2(-500, 0);
        // At x = -500 the viewport centre falls at content x 700. Page 2's centre (790) is 90 away
        // and page 1's (470) is 230 away, so the drag snaps to page 2.
        go(snap.OnEndDrag, -590, "3/3");
        Assert.Equal(2, done);
    }

    [Fact]
    public void AddedPageJoins_ShrinkSpacesThePages_ResetDespawnsThem()
    {
        RectTransform content;
        UiScrollSnap snap = Row(out content);
        // 1260 is four 300-wide pages plus three gaps of 20, making room for one more page.
        content.sizeDelta = new Vector2(1260, 300);
        Host.Step();
        GameObject prefab = Host.NewPrefab("Extra");
        prefab.AddComponent<LayoutElement>().preferredWidth = 300;
        // Spawned through LeanPool, so ResetThis can later despawn it; the check at 517 sees it
        // inactive.
        RectTransform extra = LeanPool.Spawn(prefab).GetComponent<RectTransform>();

        snap.AddChild(extra);
        // Adding the same page twice leaves four pages, not five.
        snap.AddChild(extra);
        Assert.Equal(4, snap.GetChildren.Length);
        Assert.Same(content, extra.parent);
        snap.GoToScreen(3);
        Host.Run(0.3f);
        // Page 3 centres at 150 + 960 = 1110, so x = 200 - 1110 = -910.
        Assert.Equal(-910f, content.anchoredPosition.x, 2);
        Assert.Equal("4/4", snap.tPages.Text);

        // Shrinking sets the layout spacing to 50; switching shrinking off sets it to 0, not back
        // to 20.
        snap.ToggleShrinkCurrentPage(true);
        Assert.Equal(50f, content.GetComponent<HorizontalLayoutGroup>().spacing);
        snap.ToggleShrinkCurrentPage(false);
        Assert.Equal(0f, content.GetComponent<HorizontalLayoutGroup>().spacing);

        // Resetting despawns the pages, empties the page list and returns the current index to 0.
        snap.ResetThis();
        Assert.False(extra.gameObject.activeSelf);
        Assert.Empty(snap.GetChildren);
        Assert.Equal(0, snap.GetCurrentChildIndex);

        // A page without a layout element before two with one: the third still gets its own.
        Host.Step();
        // No LayoutElement here; the two pages after it each get one.
        Ui("Bare", content.gameObject, 300, 300);
        for (int i = 0; i < 2; i++)
        {
            Ui("Page", content.gameObject).AddComponent<LayoutElement>().preferredWidth = 300;
        }
        Host.Step();
        snap.GoToScreen(2);
        Host.Run(0.3f);
        Assert.Equal(-550f, content.anchoredPosition.x, 2);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PagesSizedByATargetPlusPaddingAreCentredOnEitherAxis(bool vertical)
    {
        RectTransform content;
        UiScrollSnap snap = Snap(300, 300, vertical, out content);
        // 410 is two 200-wide pages plus the spacing of 10.
        content.sizeDelta = vertical ? new Vector2(300, 410) : new Vector2(410, 300);
        // Vertical content hangs from the top centre; horizontal content starts at the left
        // middle.
        content.anchorMin = content.anchorMax = content.pivot = vertical ? new Vector2(0.5f, 1) : new Vector2(0, 0.5f);
        if (vertical)
        {
            content.gameObject.AddComponent<VerticalLayoutGroup>().spacing = 10;
        }
        else
        {
            content.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 10;
        }
        // The 190 target plus padding of 10 sizes each page at 200 along both axes.
        RectTransform target = Ui("Target", null, 190, 190).GetComponent<RectTransform>();
        for (int i = 0; i < 2; i++)
        {
            UiLayoutElementExtended page = Ui("Page" + i, content.gameObject).AddComponent<UiLayoutElementExtended>();
            page.LayoutElementExtendedTypesHorizontal = UiLayoutElementExtended.LayoutElementExtendedTypes.targetRectTransformPreferredWidth;
            page.LayoutElementExtendedTypesVertical = UiLayoutElementExtended.LayoutElementExtendedTypes.targetRectTransformPreferredHeight;
            page.targetScreenPreferredWidth = page.targetScreenPreferredHeight = target;
            page.targetScreenPreferredWidthPadding = page.targetScreenPreferredHeightPadding = 10;
        }
        Host.Step();

        snap.GoToScreen(1);
        Host.Run(0.3f);
        // Page 0 (200) and the spacing (10) to the left or above, then half of 300 - 200 back.
        Assert.Equal(vertical ? 160f : -160f, vertical ? content.anchoredPosition.y : content.anchoredPosition.x, 2);
        // Rect x and y are measured from the pivot, so adding the rect's centre to the world
        // position gives the visual centre. Scale is not applied.
        Func<Transform, Vector3> centre = t =>
        {
            Rect r = ((RectTransform)t).rect;
            return t.position + new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        };
        // The second page's centre sits at the viewport's centre along the axis it scrolls.
        Vector3 offset = centre(content.GetChild(1)) - centre(snap.transform);
        // Only the scrolling axis is compared; the other axis is not part of the snap.
        Assert.Equal(0f, vertical ? offset.y : offset.x, 2);
    }

    [Fact]
    public void ImageFaderEndsInactiveAtZeroAndCallsOnce()
    {
        UiFader fader = Ui("Fader").AddComponent<UiFader>();
        Image image = fader.gameObject.AddComponent<Image>();
        int calls = 0;

        // Fading an Image out is still partway at 0.5 s. By 0.8 s the alpha is 0, the object is
        // inactive and the callback has run once.
        fader.FadeThisAndCallOnComplete(false, () => calls++);
        Host.Run(0.5f);
        Assert.True(fader.gameObject.activeSelf && image.color.a > 0 && image.color.a < 1);
        Host.Run(0.3f);
        Assert.Equal(0f, image.color.a);
        Assert.False(fader.gameObject.activeSelf);
        Assert.Equal(1, calls);

        // Fading in reactivates the object at full alpha and does not run the earlier callback
        // again.
        fader.FadeThis(true);
        Host.Run(0.8f);
        Assert.True(fader.gameObject.activeSelf);
        Assert.Equal(1f, image.color.a);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void CanvasGroupFaderEndsInactiveAtZero_OnlyTheLatestCallRuns()
    {
        UiFader fader = Ui("Fader").AddComponent<UiFader>();
        CanvasGroup group = fader.gameObject.AddComponent<CanvasGroup>();
        // This setting makes the fader drive the CanvasGroup's alpha, as the assertions show.
        Set(fader, "faderType", 1);
        // A 0.2 s fade with no delay ends well within the 0.3 s run.
        fader.SetDuration(0.2f);
        fader.SetDelay(0);
        int calls = 0;

        fader.FadeThisAndCallOnComplete(false, () => calls += 1);
        // A second fade before the first ends replaces its callback, so calls ends at 10 rather
        // than 11.
        fader.FadeThisAndCallOnComplete(false, () => calls += 10);
        Host.Run(0.3f);
        Assert.Equal(0f, group.alpha);
        Assert.False(fader.gameObject.activeSelf);
        Assert.Equal(10, calls);

        // Fading in does not repeat the stored callback.
        fader.FadeThis(true);
        Host.Run(0.3f);
        Assert.True(fader.gameObject.activeSelf);
        Assert.Equal(10, calls);
    }

    [Fact]
    public void LayoutPassSizesGridCellsAndFollowsTargets()
    {
        GameObject auto = Ui("Auto", null, 300, 100);
        UiGridLayoutAuto grid = auto.AddComponent<UiGridLayoutAuto>();
        // Column mode with 3 columns and a vertical spacing of 5 sizes the cells from the grid's
        // 300 by 100 rect.
        grid.m_IsColumn = true;
        grid.m_Column = 3;
        grid.spacing = new Vector2(0, 5);
        for (int i = 0; i < 7; i++)
        {
            Ui("Cell" + i, auto);
        }
        UiGridLayoutCellSizeAdapter adapter = Ui("Adapter", null, 400, 100).AddComponent<UiGridLayoutCellSizeAdapter>();
        adapter.spacing = new Vector2(10, 10);
        UiLayoutElementExtended follow = Ui("Follow").AddComponent<UiLayoutElementExtended>();
        follow.LayoutElementExtendedTypesHorizontal = UiLayoutElementExtended.LayoutElementExtendedTypes.targetRectTransformPreferredWidth;
        // The follower's preferred width is the target's 200 plus the padding of 10, giving 210.
        follow.targetScreenPreferredWidth = Ui("Target", null, 200, 50).GetComponent<RectTransform>();
        follow.targetScreenPreferredWidthPadding = 10;
        // This vertical mode has no target set, so the layout pass logs an error naming the
        // object.
        Ui("Lost").AddComponent<UiLayoutElementExtended>().LayoutElementExtendedTypesVertical = UiLayoutElementExtended.LayoutElementExtendedTypes.targetRectTransformPreferredHeight;
        Host.Step();

        // 7 children in 3 columns: 3 rows of (100 - 2 x 5) / 3.
        Assert.Equal(new Vector2(100, 30), grid.cellSize);
        // The seventh cell, alone in the third row, still gets the full cell size.
        Assert.Equal(new Vector2(100, 30), ((RectTransform)auto.transform.GetChild(6)).rect.size);
        Assert.Equal(4, adapter.constraintCount);
        Assert.Equal(90f, adapter.cellSize.x, 3);
        Assert.Equal(44f, adapter.cellSize.y, 3);
        Assert.Equal(210f, follow.preferredWidth);
        Assert.True(Logged("Lost needs a targetRectTransform for this to work!"));
    }

    [Fact]
    public void DataClassesApplyAndSaveWhatTheyHold()
    {
        RectTransform from = Ui("From").GetComponent<RectTransform>();
        from.anchorMin = Vector2.zero;
        from.anchorMax = Vector2.right;
        from.pivot = new Vector2(0.5f, 0);
        from.sizeDelta = new Vector2(-20, 40);
        from.anchoredPosition = new Vector2(3, 4);
        RectTransformData rectData = new RectTransformData();
        rectData.SaveThisRectTransformData(from);
        // Changed after saving; the assertion shows the five saved layout values still reach the
        // target as they were.
        rectData.localPosition = new Vector2(99, 99);
        RectTransform to = Ui("To").GetComponent<RectTransform>();
        rectData.ApplyToThisDataToThatRectTransform(to);
        Assert.Equal(new[] { from.anchorMin, from.anchorMax, from.pivot, from.sizeDelta, from.anchoredPosition }, new[] { to.anchorMin, to.anchorMax, to.pivot, to.sizeDelta, to.anchoredPosition });

        UiGridLayoutAuto gridFrom = Ui("GridFrom").AddComponent<UiGridLayoutAuto>();
        gridFrom.m_IsColumn = true;
        gridFrom.m_Column = 3;
        gridFrom.m_Row = 4;
        gridFrom.cellSize = new Vector2(5, 6);
        gridFrom.constraint = GridLayoutGroup.Constraint.FixedRowCount;
        gridFrom.constraintCount = 2;
        gridFrom.spacing = new Vector2(7, 8);
        gridFrom.startAxis = GridLayoutGroup.Axis.Vertical;
        gridFrom.startCorner = GridLayoutGroup.Corner.LowerRight;
        GridLayoutAutotData gridData = new GridLayoutAutotData();
        // All nine grid settings are saved, applied to a fresh grid and compared value by value.
        gridData.SaveThisGridLayoutData(gridFrom);
        UiGridLayoutAuto gridTo = Ui("GridTo").AddComponent<UiGridLayoutAuto>();
        gridData.ApplyToThisDataToThatGridLayoutData(gridTo);
        Func<UiGridLayoutAuto, object[]> held = g => new object[] { g.m_IsColumn, g.m_Column, g.m_Row, g.cellSize, g.constraint, g.constraintCount, g.spacing, g.startAxis, g.startCorner };
        Assert.Equal(held(gridFrom), held(gridTo));

        ScrollRect scroll = Ui("Scroll").AddComponent<ScrollRect>();
        // Each of the six scroll settings is copied onto the ScrollRect.
        new ScrollRectData { horizontal = true, vertical = false, movementTypeScrollRect = ScrollRect.MovementType.Clamped, elasticity = 0.2f, decelerationRate = 0.5f, scrollSensitivity = 3f }.ApplyToThisDataToThatScrollRect(scroll);
        Assert.Equal(new object[] { true, false, ScrollRect.MovementType.Clamped, 0.2f, 0.5f, 3f }, new object[] { scroll.horizontal, scroll.vertical, scroll.movementType, scroll.elasticity, scroll.decelerationRate, scroll.scrollSensitivity });

        LayoutElement element = Ui("Element").AddComponent<LayoutElement>();
        LayoutElementData elementData = new LayoutElementData { layoutElementSource = element };
        // Each Apply call writes straight to the source LayoutElement, while the data object's own
        // preferredWidth stays at -1.
        elementData.Apply_minWidth(1);
        elementData.Apply_minHeight(2);
        elementData.Apply_preferredWidth(3);
        elementData.Apply_preferredHeight(4);
        elementData.Apply_flexibleWidth(5);
        elementData.Apply_flexibleHeight(6);
        Assert.Equal(new[] { 1f, 2f, 3f, 4f, 5f, 6f }, new[] { element.minWidth, element.minHeight, element.preferredWidth, element.preferredHeight, element.flexibleWidth, element.flexibleHeight });
        Assert.Equal(-1f, elementData.preferredWidth);

        UiText text = Text("Label");
        // The Text setter writes through to the TextMeshPro text, and SetAlpha changes only the
        // alpha of its colour.
        text.Text = "hi";
        text.SetAlpha(0.5f);
        Assert.Equal("hi", text.GetTextMeshProUGUI.text);
        Assert.Equal(0.5f, text.GetTextMeshProUGUI.color.a);
    }
}
