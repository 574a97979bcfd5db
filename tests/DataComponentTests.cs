/*
 * Tests that drive the game's data classes and components through an engine host. Each test builds
 * GameObjects, fills inspector fields directly or through Set, and advances time with Host.Step or
 * Host.Run. It then checks transforms, component fields and the lines collected in Host.Logs. The
 * shared base adds helpers for counting log lines, comparing vectors within a tolerance, and
 * making collider boxes and a main camera. Several asserts expect Host.Logs to hold only what the
 * current test produced, so each test relies on starting from fresh host state.
 */
using System;
using System.Linq;
using Lean;
using SonicBloom.Koreo;
using TMPro;
using UIEventDelegate;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.PostProcessing.Utilities;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Causes = InfoCausesAndEffect.Causes;
using Comparors = InfoCausesAndEffect.ComparorTypes;
using Effects = InfoCausesAndEffect.Effects;

/// <summary>
/// What the data and component tests share: inspector fields set as a scene file would set them.
/// </summary>
public abstract class DataComponentTest : EngineTest
{
    /// <summary>
    /// Counts by substring, so "Log: Test" also matches "Log: Test (tester)", and a line counts
    /// once however often the text occurs in it.
    /// </summary>
    protected static int Count(string text)
    {
        return Host.Logs.Count(line => line.Contains(text));
    }

    /// <summary>
    /// Compares by the length of the difference vector, with a 1e-3 tolerance. This absorbs float
    /// error from rotations and the Sin/Cos placements used below.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, string.Format("expected {0}, got {1}", expected, actual));
    }

    /// <summary>
    /// The BoxCollider is added at construction and the layer is set in the initializer, so masks
    /// such as 1 &lt;&lt; 8 can pick the box out from the first frame.
    /// </summary>
    protected static GameObject Box(string name, int layer, Vector3 position)
    {
        var go = new GameObject(name, typeof(BoxCollider)) { layer = layer };
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// The "MainCamera" tag lets components that look up the main camera by tag find this one.
    /// </summary>
    protected static Camera MainCamera()
    {
        return new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
    }
}

/// <summary>The data classes.</summary>
public class DataClassTests : DataComponentTest
{
    [Fact] // Death on every change that leaves health at or below zero, revive only on crossing.
    public void InfoEntity_ChangeHealth_DiesAtOrBelowZeroAndRevivesOnCrossing()
    {
        // Traced: 10 - 15 = -5 fires both death callbacks; +5 gives 0, still at or below zero, so
        // deaths fire again; +12 gives 12, which crosses zero and revives once; +5 gives 17 with
        // no further revive.
        var entity = new InfoEntity { health = 10 };
        int deaths = 0, lateDeaths = 0, revives = 0;
        // A callback added while the deaths run runs in the same pass.
        entity.onDeaths.Add(() => { if (deaths++ == 0) entity.onDeaths.Add(() => lateDeaths++); });
        // lateDeaths is added only on the first death (deaths is 0 then), so it stays a single
        // callback and ends at 2 even though deaths fire twice.
        entity.onRevives.Add(() => revives++);

        entity.ChangeHealth(-15);
        Assert.Equal((-5, 1, 1, 0), (entity.health, deaths, lateDeaths, revives));
        entity.ChangeHealth(5);
        Assert.Equal((0, 2, 2, 0), (entity.health, deaths, lateDeaths, revives));
        entity.ChangeHealth(12);
        entity.ChangeHealth(5);
        Assert.Equal((17, 2, 1), (entity.health, deaths, revives));
    }

    [Fact]
    public void InfoEntity_InventorySpeedsAndTags()
    {
        var entity = new InfoEntity { tags = new[] { "Hero" } };
        var sword = new InfoDictionary { id = "sword" };
        entity.AlterInventory(AddOrRemove.Add, sword);
        // The second add of the same item is ignored, leaving one inventory entry.
        entity.AlterInventory(AddOrRemove.Add, sword);

        Assert.Single(entity.inventory);
        Assert.Same(sword, entity.GetInventoryItem("sword"));
        // Item lookup by id is case-sensitive, while ContainsTag below matches "hero" against
        // "Hero".
        Assert.Null(entity.GetInventoryItem("Sword"));
        Assert.Equal(6, entity.GetSpeed("running speed"));
        Assert.True(entity.ContainsTag("hero"));
        // The earlier calls must not log; only the empty-tag check below writes an error.
        Assert.Empty(Host.Logs);
        Assert.False(entity.ContainsTag(""));
        Assert.True(Logged("Error: id goes here... | ContainsTag | why u check for empty string!?!"));
    }

    [Fact]
    public void InfoActor_AveragesNeeds()
    {
        var actor = new InfoActor();
        // The averages are compared to four decimal places, so small float drift in the need
        // percentages does not fail the test.
        Assert.Equal(884.0 / 14, actor.GetTotalPercentage, 4);
        Assert.Equal(653.0 / 7, actor.GetTotalPercetageOfNeedsByType(InfoActorNeed.NeedTypes.Physiological), 4);
        Assert.Equal(93f, actor.GetNeedByName("Sleep").needPercentageMet);
    }

    [Fact] // A missing name logs an error.
    public void MissingNeed_LogsAnError()
    {
        var actor = new InfoActor();
        // Need lookup is exact: "Sleep" was found above, but "sleep" returns null and logs.
        Assert.Null(actor.GetNeedByName("sleep"));
        Assert.True(Logged("Error: GetNeedByName ( targetName: sleep ) | no match found"));
    }

    [Fact]
    public void InfoDeck_DrawsFromTheTopAndAddsToTheBottom()
    {
        var deck = new InfoDeck();
        // With false passed, the deck holds 52 distinct cards in a fixed order, which is why the
        // first two draws are known.
        deck.InitiateDeck(false);
        Assert.Equal(52, deck.cards.Select(card => card.GetValueAsString).Distinct().Count());
        Assert.Equal("Ace of Clubs", deck.Draw.GetValueAsString);
        Assert.Equal("Ace of Diamonds", deck.Draw.GetValueAsString);

        // Two draws leave 50 cards, so the added joker is the 51st and sits at index 50, the
        // bottom of the deck.
        deck.Add(new InfoCard { CardValue = CardValues.Joker_Big });
        Assert.Equal(51, deck.cards.Count);
        Assert.Equal("Joker_Big", deck.cards[50].GetValueAsString);

        string[] before = deck.cards.Select(card => card.GetValueAsString).ToArray();
        deck.Shuffle();
        string[] after = deck.cards.Select(card => card.GetValueAsString).ToArray();
        // The cards must change order, but sorting both lists shows that the same cards remain.
        Assert.NotEqual(before, after);
        Assert.Equal(before.OrderBy(s => s), after.OrderBy(s => s));
    }

    [Fact] // Each cause against what the host says of this machine, under each comparor.
    public void InfoCausesAndEffect_PassesForEachCauseAndComparor()
    {
        // These host values are what each cause reads; isEditor being true is why the isEditor
        // equal-to row fails.
        Host.isEditor = true;
        Host.isMobilePlatform = true;
        Host.platform = RuntimePlatform.WebGLPlayer;
        Host.systemLanguage = SystemLanguage.French;
        Host.unityVersion = "2017.1.0f3";
        Host.version = "1.0";
        Host.batteryLevel = 0.6187f;
        Host.batteryStatus = BatteryStatus.Charging;
        Host.deviceType = DeviceType.Handheld;
        Host.fullScreen = true;
        Host.orientation = ScreenOrientation.Portrait;
        Host.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // Leaves every other field at its default, so a row's outcome depends on its cause, its
        // comparor and the host values above.
        InfoCausesAndEffect On(Causes cause, Comparors comparor)
        {
            return new InfoCausesAndEffect { cause = cause, comparorType = comparor };
        }
        var cases = new (InfoCausesAndEffect entry, bool passes)[]
        {
            (On(Causes.isEditor, Comparors.isEqualTo), false),
            (On(Causes.isEditor, Comparors.isNot), true),
            (On(Causes.isEditor, Comparors.isGreaterThan), false), // bools only compare equal or not
            (On(Causes.isMobilePlatform, Comparors.isNot), true),
            (On(Causes.isWebPlayer, Comparors.isEqualTo), false),
            (new InfoCausesAndEffect { cause = Causes.isWebPlayer, triggerWebPlayer = true }, true),
            (On(Causes.platform, Comparors.isGreaterThan), true), // WebGLPlayer 17 > WindowsPlayer 2
            (On(Causes.platform, Comparors.isLessThan), false),
            (On(Causes.systemLanguage, Comparors.isGreaterThanOrEqual), true),
            (On(Causes.systemLanguage, Comparors.isLessThanOrEqual), false),
            (On(Causes.unityVersion, Comparors.isGreaterThan), true), // longer than "5.6.2f1"
            (On(Causes.unityVersion, Comparors.isEqualTo), false),
            (On(Causes.version, Comparors.isEqualTo), true),
            (On(Causes.version, Comparors.isLessThan), false),
            (On(Causes.batteryLevel, Comparors.isLessThan), true),
            (On(Causes.batteryLevel, Comparors.isNot), true),
            (new InfoCausesAndEffect { cause = Causes.batteryLevel, triggerBatteryLevel = 0.6187f }, true),
            (On(Causes.batteryStatus, Comparors.isLessThan), true),
            (On(Causes.deviceType, Comparors.isNot), true),
            (On(Causes.fullscreen, Comparors.isEqualTo), false),
            (On(Causes.screenOrientation, Comparors.isLessThanOrEqual), true),
            (On(Causes.networkReachability, Comparors.isGreaterThan), true),
            (On(Causes.nothing, Comparors.isLessThan), true),
        };
        foreach ((InfoCausesAndEffect entry, bool passes) in cases)
        {
            // The message names the cause and comparor, so a failure shows which row broke.
            Assert.True(passes == entry.Passes, string.Format("{0} {1}", entry.cause, entry.comparorType));
        }
    }

    [Fact] // Each effect lands on its target, and none while the cause fails.
    public void InfoCausesAndEffect_AppliesEachEffect()
    {
        // Cause "nothing" passes whatever the comparor (see the last row above), so each effect is
        // applied. The params types give the target the components the effect writes to.
        GameObject Fire(Effects effect, Action<InfoCausesAndEffect> set, params Type[] parts)
        {
            var target = new GameObject(effect.ToString(), parts);
            var entry = new InfoCausesAndEffect { cause = Causes.nothing, effect = effect };
            set(entry);
            entry.TrigerCausesAndEffect(target);
            return target;
        }

        // The default cause (isEditor equal to false) fails in the editor.
        var kept = new GameObject("kept");
        // The entry keeps its default cause, which is the only difference from the Fire cases.
        new InfoCausesAndEffect { effect = Effects.scale, valueScale = Vector3.one * 3 }.TrigerCausesAndEffect(kept);
        Assert.Equal(Vector3.one, kept.transform.localScale);

        Assert.False(Fire(Effects.active, e => e.valueActive = false).activeSelf);
        // The enabled effect needs a component to switch, here an Image added by Fire.
        Assert.False(Fire(Effects.enabled, e => e.valueEnabled = false, typeof(Image)).GetComponent<Image>().enabled);
        Assert.Equal(new Vector3(1, 2, 3), Fire(Effects.position, e => e.valuePosition = new Vector3(1, 2, 3)).transform.localPosition);
        Assert.Equal(Vector3.one * 3, Fire(Effects.scale, e => e.valueScale = Vector3.one * 3).transform.localScale);

        var turned = new GameObject("parent");
        turned.transform.eulerAngles = new Vector3(0, 90, 0);
        var child = new GameObject("child");
        child.transform.SetParent(turned.transform);
        // The parent is turned 90 degrees, so a local rotation of 45 would read 135 in world
        // space; reading 45 shows that the effect sets the world rotation.
        new InfoCausesAndEffect { cause = Causes.nothing, effect = Effects.rotation, valueRotation = new Vector3(0, 45, 0) }.TrigerCausesAndEffect(child);
        Assert.Equal(45f, child.transform.eulerAngles.y, 3); // world, not local

        var sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        Assert.Same(sprite, Fire(Effects.sprite, e => e.valueSprite = sprite, typeof(Image)).GetComponent<Image>().sprite);
        var texture = new Texture2D(4, 4);
        Assert.Same(texture, Fire(Effects.texture2D, e => e.valueTexture2D = texture, typeof(RawImage)).GetComponent<RawImage>().texture);
        Assert.Equal("Hello", Fire(Effects.text, e => e.valueText = "Hello", typeof(UiText)).GetComponent<UiText>().Text);
        // The font size is read from the TextMeshProUGUI on the same object as the UiText.
        Assert.Equal(24f, Fire(Effects.fontSize, e => e.valueFontSize = 24, typeof(UiText)).GetComponent<TextMeshProUGUI>().fontSize);

        RectTransform rt = Fire(Effects.rectTransformData, e =>
        {
            e.valueRectTransformData.sizeDelta = new Vector2(30, 40);
            e.valueRectTransformData.anchoredPosition = new Vector2(7, 8);
        }, typeof(RectTransform)).GetComponent<RectTransform>();
        Assert.Equal((new Vector2(30, 40), new Vector2(7, 8)), (rt.sizeDelta, rt.anchoredPosition));

        // Only horizontal is set, yet the test expects vertical to read true as well afterwards.
        ScrollRect scroll = Fire(Effects.scrollRectData, e => e.valueScrollRectData.horizontal = true, typeof(ScrollRect)).GetComponent<ScrollRect>();
        Assert.True(scroll.horizontal && scroll.vertical);

        var tweener = new GameObject("tweened").AddComponent<Tweener>();
        tweener.targetVector3 = Vector3.one * 2;
        // The effect starts the tween; half a second of frames is expected to bring the scale to
        // targetVector3.
        Fire(Effects.Tweener, e => e.valueTweener = tweener);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one * 2, tweener.transform.localScale);

        var tester = new GameObject("tester").AddComponent<Tester>();
        // The trigger effect calls Tester.Test through the delegate, which logs with the object's
        // name in brackets.
        Fire(Effects.trigger, e => e.valueTrigger.Add(new EventDelegate(tester, "Test")));
        Assert.Equal(1, Count("Log: Test (tester)"));
    }

    [Fact]
    public void InfoUiDictionary_LastSetFieldWins_AndAnEmptyEntryLogs()
    {
        var entry = new InfoUiDictionary
        {
            valueImage = new GameObject("Picture").AddComponent<Image>(),
            valueText = new GameObject("Label").AddComponent<UiText>(),
        };
        // With both fields set, id and type come from the text entry ("Label", UiText), and no
        // error is logged.
        Assert.True(entry.HasValue);
        Assert.Equal("Label", entry.GetId);
        Assert.Equal(typeof(UiText), entry.GetUiType);
        Assert.Empty(Host.Logs);

        var empty = new InfoUiDictionary();
        Assert.False(empty.HasValue);
        Assert.Null(empty.GetId);
        Assert.Null(empty.GetUiType);
        // Three queries on the empty entry give two error lines, so one of them returns without
        // logging.
        Assert.Equal(2, Count("Error: A InfoUiDictionary entry has no values!"));
    }

    [Fact]
    public void Sigmoid_Synapse()
    {
        // Traced against 1 / (1 + e^-x): 0 gives 0.5, 1 gives about 0.7311, and ±50 saturate to 1
        // and 0 at four decimals.
        double[] values = { 0.0, 1.0, 50.0, -50.0 }, outputs = { 0.5, 0.7311, 1.0, 0.0 };
        for (int i = 0; i < values.Length; i++)
        {
            Assert.Equal(outputs[i], Sigmoid.Output(values[i]), 4);
        }
        // Derivative takes the sigmoid's output, not its input: 0.5 * (1 - 0.5) = 0.25.
        Assert.Equal(0.25, Sigmoid.Derivative(Sigmoid.Output(0)));

        // Twenty synapses with weights in [-1, 1], of which more than one differ, show that the
        // weights are random rather than one constant.
        var synapses = Enumerable.Range(0, 20).Select(i => new Synapse(new Neuron(), new Neuron())).ToArray();
        Assert.All(synapses, s => Assert.InRange(s.Weight, -1.0, 1.0));
        Assert.True(synapses.Select(s => s.Weight).Distinct().Count() > 1);
    }
}

/// <summary>The other components, run by the engine.</summary>
public class OtherComponentTests : DataComponentTest
{
    [Fact]
    public void CollisionTracker_KeepsLayerZeroObjectsInside()
    {
        // The tracker's own collider is a trigger, so overlaps are reported without a physical
        // response.
        var tracker = new GameObject("tracker", typeof(BoxCollider)).AddComponent<CollisionTracker>();
        tracker.GetComponent<BoxCollider>().isTrigger = true;
        int changes = 0;
        tracker.SetOnColliderWithChange(() => changes++);
        // Both boxes start 5 units away, and the Step lets the tracker see them outside before
        // they move in.
        GameObject crate = Box("crate", 0, Vector3.right * 5), letter = Box("letter", 9, Vector3.right * 5);
        Host.Step();

        crate.transform.position = letter.transform.position = Vector3.zero;
        Host.Run(0.1f);
        // Only the layer 0 crate is kept; the layer 9 letter overlaps as well but is left out. The
        // change callback ran once for the whole move.
        Assert.Equal(new[] { crate }, tracker.GetCollidingWith);
        Assert.Equal(1, changes);

        // Moving out empties the list and counts as a second change.
        crate.transform.position = letter.transform.position = Vector3.right * 5;
        Host.Step();
        Assert.Empty(tracker.GetCollidingWith);
        Assert.Equal(2, changes);
    }

    [Fact]
    public void FieldOfView_FindsUnblockedTargetsInTheCone_AndDirectionsFromAngles()
    {
        var eye = new GameObject("eye").AddComponent<FieldOfViewVisualisation>();
        // Layer 8 holds targets and layer 9 holds blockers, matching the Box layers below.
        eye.targetMask = 1 << 8;
        eye.blockMask = 1 << 9;
        GameObject ahead = Box("ahead", 8, new Vector3(0, 0, 5));
        // Placements use (sin a, 0, cos a) * 5, so 70 and 80 degrees sit on either side of the
        // cone's edge, both 5 units out.
        GameObject inside = Box("70 degrees", 8, new Vector3(Mathf.Sin(70 * Mathf.Deg2Rad), 0, Mathf.Cos(70 * Mathf.Deg2Rad)) * 5);
        Box("80 degrees", 8, new Vector3(Mathf.Sin(80 * Mathf.Deg2Rad), 0, Mathf.Cos(80 * Mathf.Deg2Rad)) * 5);
        // The wall at (-2.5, 0, 2.5) lies on the straight line from the eye to "hidden", so
        // "hidden" is blocked. "far" at 25 units is out of range.
        Box("hidden", 8, new Vector3(-5, 0, 5));
        Box("wall", 9, new Vector3(-2.5f, 0, 2.5f));
        Box("far", 8, new Vector3(0, 0, 25));

        // Nothing is found by 0.9 s, but the targets appear by 1.1 s, so the search runs on a
        // delay between the two.
        Host.Run(0.9f);
        Assert.Empty(eye.visibleTargets);
        Host.Run(0.2f);
        // The order of visibleTargets is not fixed, so "ahead" is sorted first before comparing.
        Assert.Equal(new[] { ahead.transform, inside.transform }, eye.visibleTargets.OrderBy(t => t.name == "ahead" ? 0 : 1));

        Near(Vector3.right, eye.GetDirectionFromAngle(90, true));
        Near(Vector3.right, new GameObject("vr").AddComponent<VrVisualisation>().GetDirectionFromAngle(90, true));
        eye.transform.eulerAngles = new Vector3(0, 90, 0);
        // With the eye turned 90 degrees, a local angle of 90 becomes 180, which is (sin 180, 0,
        // cos 180) = back. The global form ignores the turn and still gives right.
        Near(Vector3.back, eye.GetDirectionFromAngle(90, false));
        Near(Vector3.right, eye.GetDirectionFromAngle(90, true));
    }

    [Fact]
    public void Fps_ReadsSixtyAtSixtyFramesASecond()
    {
        var fps = new GameObject("fps").AddComponent<Fps>();
        // Just over a second of frames lets the counter update its text at least once.
        Host.Run(1.1f);
        Assert.Equal("60 FPS", fps.GetComponent<UiText>().Text);
    }

    [Fact] // Zero, below, or above 60 becomes 60; 1 to 60 is kept.
    public void FrameRateLimiter_KeepsOneToSixty()
    {
        foreach ((int given, int kept) in new[] { (-1, 60), (0, 60), (1, 1), (60, 60), (61, 60) })
        {
            // Each pass sets the host's starting rate, adds a fresh limiter, and steps once so it
            // can run before the rate is read back.
            Host.targetFrameRate = given;
            new GameObject("limiter").AddComponent<FrameRateLimiter>();
            Host.Step();
            Assert.Equal(kept, Application.targetFrameRate);
        }
    }

    [Fact]
    public void KillTimer_DestroysAfterTheDelay()
    {
        var timer = new GameObject("confetti").AddComponent<KillTimer>();
        timer.killDelay = 0.5f;
        // 0.45 s is still before the 0.5 s delay, and 0.55 s is past it. The == null check uses
        // Unity's equality, which treats a destroyed object as null.
        Host.Run(0.45f);
        Assert.False(timer == null);
        Host.Run(0.1f);
        Assert.True(timer == null);
    }

    [Fact]
    public void WaitAndDespawn_DespawnsAfterTheWaitOnEachEnable()
    {
        GameObject prefab = Host.NewPrefab("spark");
        // Set writes the wait time into the component's field before any spawn.
        Set(prefab.AddComponent<WaitAndDespawn>(), "waitTime", 1f);
        GameObject spark = LeanPool.Spawn(prefab);
        Host.Run(0.9f);
        Assert.True(spark.activeSelf);
        Host.Run(0.2f);
        Assert.False(spark.activeSelf);

        // The second spawn returns the same pooled instance, and its wait restarts, which shows
        // the timer starts on each enable.
        Assert.Same(spark, LeanPool.Spawn(prefab));
        Host.Run(0.9f);
        Assert.True(spark.activeSelf);
        Host.Run(0.2f);
        Assert.False(spark.activeSelf);
    }

    [Fact] // The longer side of the view decides the scale.
    public void FullscreenSprite_CoversTheOrthographicCamera()
    {
        Camera camera = MainCamera();
        camera.orthographic = true;
        camera.aspect = 2f; // 20 x 10 units
        GameObject Backdrop()
        {
            var fill = new GameObject("backdrop").AddComponent<FullscreenSprite>();
            // The start position (3, 4, 5) is not kept: the sprite is moved to the origin.
            fill.transform.position = new Vector3(3, 4, 5);
            // 1000 x 250 pixels at the default 100 per unit gives 10 x 2.5 units.
            fill.GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(1000, 250), new Rect(0, 0, 1000, 250), new Vector2(0.5f, 0.5f));
            Host.Step();
            return fill.gameObject;
        }
        GameObject wide = Backdrop(); // 10 x 2.5 units
        Assert.Equal(Vector3.zero, wide.transform.position);
        // The wide 20 x 10 view has width as its longer side: 20 / 10 = 2 for both axes.
        Assert.Equal((2f, 2f), (wide.transform.localScale.x, wide.transform.localScale.y));
        wide.SendMessage("OnValidate"); // an inspector edit fills it again
        Assert.Equal((2f, 2f), (wide.transform.localScale.x, wide.transform.localScale.y));
        camera.aspect = 0.5f; // 5 x 10 units
        GameObject tall = Backdrop();
        // The tall 5 x 10 view has height as its longer side: 10 / 2.5 = 4 for both axes.
        Assert.Equal((4f, 4f), (tall.transform.localScale.x, tall.transform.localScale.y));
    }

    [Fact]
    public void KoreographerEffector_RunsEachEntrysEventsOnItsMarks()
    {
        var tester = new GameObject("tester").AddComponent<Tester>();
        var beat = new KoreographerEffectorEntry { trackEventId = "beat" };
        beat.toTrigger.List.Add(new EventDelegate(tester, "Test"));
        var effector = new GameObject("music").AddComponent<KoreographerEffector>();
        // The "drop" entry has no events, and it must not cause an error when its mark passes.
        Set(effector, "koreographerEffectorEntries", new[] { beat, new KoreographerEffectorEntry { trackEventId = "drop" } });
        Host.Step();

        // Marks at 0.5, 1 and 1.5 s: the first second reaches one "beat", and the second second
        // reaches the other.
        Host.LoadKoreography((0.5f, "beat"), (1f, "drop"), (1.5f, "beat"));
        Host.Run(1f);
        Assert.Equal(1, Count("Log: Test"));
        Host.Run(1f);
        Assert.Equal(2, Count("Log: Test"));
        Assert.DoesNotContain(Host.Logs, line => line.StartsWith("Error"));
    }

    [Fact] // A block steps by its rendered size, a group by its scale.
    public void LevelBlockAndGroup_EditorCloneAndMoveButtons()
    {
        var level = new GameObject("level");
        var block = new GameObject("block").AddComponent<LevelBlock>();
        block.transform.SetParent(level.transform);
        // The renderer's unit cube scaled by 2 gives bounds 2 units wide, which sets the step
        // size.
        block.transform.localScale = Vector3.one * 2; // renders 2 units a side
        block.gameObject.isStatic = true;
        block.EditorMoveUp();
        Near(new Vector3(0, 2, 0), block.transform.position);

        GameObject prefab = Host.NewPrefab("Block");
        prefab.AddComponent<LevelBlock>();
        // The clone goes in as the level's second child, named like the prefab without a clone
        // suffix. It sits one block width to the right and keeps the block's scale and static
        // flag.
        block.EditorSpawnRight(prefab);
        Transform clone = level.transform.GetChild(1);
        Assert.Equal("Block", clone.name);
        Near(new Vector3(2, 2, 0), clone.position);
        Assert.Equal(Vector3.one * 2, clone.localScale);
        Assert.True(clone.gameObject.isStatic);

        var group = new GameObject("group").AddComponent<LevelGroup>();
        group.transform.localScale = Vector3.one * 3;
        // A group steps by its scale, here 3, unlike a block, which steps by its bounds.
        group.EditorMoveForward();
        Near(new Vector3(0, 0, 3), group.transform.position);
        // Spawning back from z = 3 by one step of 3 puts a block at the origin, which is what the
        // search checks.
        group.EditorSpawnBack(prefab);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<LevelBlock>(), b => (b.transform.position - Vector3.zero).magnitude < 1e-3f);
    }

    [Fact]
    public void MakeStaticRecursively_MarksInactiveChildrenToo()
    {
        var root = new GameObject("root").AddComponent<MakeStaticRecursively>();
        var child = new GameObject("child");
        child.transform.SetParent(root.transform);
        var hidden = new GameObject("hidden");
        hidden.transform.SetParent(child.transform);
        // The grandchild is inactive, and it must still be marked static.
        hidden.SetActive(false);
        root.MakeStaticRecursively_trigger();
        Assert.True(root.gameObject.isStatic && child.isStatic && hidden.isStatic);
    }

    [Fact]
    public void TriggerLoadScene_ByIndexAfterTheFade_ByName_AndQuit()
    {
        // Index 1 names "Level", the scene the indexed load below should open.
        Host.sceneNames.AddRange(new[] { "Menu", "Level" });
        var loader = new GameObject("loader").AddComponent<TriggerLoadScene>();
        var fader = new GameObject("fader", typeof(Image)).AddComponent<UiFader>();
        loader.LoadThisScene_int_withFader(fader, 1, LoadSceneMode.Additive);
        Host.Run(0.5f);
        // No scene has loaded half a second into the fade, but the load has happened by one
        // second.
        Assert.False(Logged("Loaded scene"));
        Host.Run(0.5f);
        Assert.True(Logged("Loaded scene Level (Additive)"));
        // The additive load keeps the loader, while the single-mode load below replaces the scene
        // and destroys it.
        Assert.False(loader == null);

        loader.Quit();
        Assert.True(Host.quitRequested);
        loader.LoadThisScene_string("Menu", LoadSceneMode.Single);
        Assert.Equal("Menu", Host.activeScene);
        Assert.True(loader == null);
    }

    [Fact] // On the chosen events only.
    public void DebugLogThis_LogsPlaysAndBreaks()
    {
        // The mixer gets Music and Sfx groups under Master, with their volumes set to 0.
        AudioMixer mixer = Host.NewAudioMixer("mixer", new[] { "Master", "Master/Music", "Master/Sfx" }, ("Music", 0f), ("Sfx", 0f));
        new GameObject("coroutines").AddComponent<ManagerCoroutine>();
        var music = new GameObject("music").AddComponent<ManagerMusic>();
        music.SetAudioMixer(mixer);
        music.AddMusicEntry(new MusicEntry { trackClip = AudioClip.Create("track", 44100 * 60, 2, 44100, false) });
        var sfx = new GameObject("sfx").AddComponent<ManagerSfx>();
        sfx.SetAudioMixer(mixer);
        sfx.AddSoundEntry(new SoundEntry { sound = Sounds.debug, soundClip = AudioClip.Create("debug", 44100, 1, 44100, false) });
        Host.Step();

        GameObject prefab = Host.NewPrefab("navi");
        var navi = prefab.AddComponent<DebugLogThis>();
        // Awake and Start are chosen and OnEnable is not, so the re-enable below adds no third
        // log.
        Set(navi, "triggerOnAwake", true);
        Set(navi, "triggerOnStart", true);
        Set(navi, "triggerOnEnable", false);
        // Instantiate runs Awake at once: one break, and the debug sound plays on one of the sfx
        // manager's sources.
        GameObject clone = UnityEngine.Object.Instantiate(prefab);
        Assert.Equal(1, Host.breaks);
        Assert.Contains(sfx.GetComponentsInChildren<AudioSource>(), source => source.isPlaying && source.clip.name == "debug");
        // The first Step runs Start, which gives the second break.
        Host.Step();
        Assert.Equal(2, Host.breaks);
        clone.SetActive(false);
        clone.SetActive(true);
        // The name carries the "(Clone)" suffix added by Instantiate.
        Assert.Equal(2, Count("Log: HEY! LISTEN! (navi(Clone))"));
    }

    [Fact]
    public void Tester_LogsAndRunsItsEventsOnTheChosenEvents()
    {
        var target = new GameObject("target").AddComponent<MakeStaticRecursively>();
        GameObject prefab = Host.NewPrefab("tester");
        var tester = prefab.AddComponent<Tester>();
        // Awake and OnDisable are chosen, so Start adds no log during the Step.
        Set(tester, "onAwake", true);
        Set(tester, "onDisable", true);
        var events = new ReorderableEventList();
        events.List.Add(new EventDelegate(target, "MakeStaticRecursively_trigger"));
        Set(tester, "toTrigger", events);

        GameObject clone = UnityEngine.Object.Instantiate(prefab);
        // Instantiate runs Awake, and the event list marks the target static at once.
        Assert.True(target.gameObject.isStatic);
        Host.Step();
        Assert.Equal(1, Count("Log: Test"));
        clone.SetActive(false);
        // Deactivating runs OnDisable, which gives the second log.
        Assert.Equal(2, Count("Log: Test"));
    }

    [Fact]
    public void DepthOfField_TurnsOnAfterAFrame_AndSetsTheFocusTarget()
    {
        var dof = new GameObject("camera").AddComponent<DepthOfField>();
        // The controller is there without the test adding it, and depth of field stays off until
        // one frame has passed.
        PostProcessingController controller = dof.GetComponent<PostProcessingController>();
        Assert.False(controller.enableDepthOfField);
        Host.Step();
        Assert.True(controller.controlDepthOfField && controller.enableDepthOfField);
        Transform focus = new GameObject("focus").transform;
        // The focus target is passed on to the FocusPuller on the same object.
        dof.SetTarget(focus);
        Assert.Same(focus, dof.GetComponent<FocusPuller>().target);
    }

    [Fact]
    public void TestBallSpawnScalar_ScalesTheBall()
    {
        var ball = new GameObject("ball");
        // The type is looked up by name in the Game assembly and used only through its
        // spawned-target interface.
        var target = (IVisPrefabSpawnedTarget)ball.AddComponent(Type.GetType("TestBallSpawnScalar, Game"));
        // With 0.125 as the fourth argument, the ball is expected to end at a uniform scale of 10.
        target.OnSpawned(0f, 0f, 0f, 0.125f);
        Near(Vector3.one * 10, ball.transform.localScale);
    }

    [Fact] // A missing texture gives the first one and an error, the value is kept.
    public void Letter_SetValue_ShowsItsOwnLetterTexture()
    {
        var ui = new GameObject("ui").AddComponent<ManagerUi>();
        Texture2D a = new Texture2D(8, 8) { name = "letter_A" }, b = new Texture2D(8, 8) { name = "letter_B" };
        Set(ui, "letters", new[] { a, b });
        var shared = new Material(Shader.Find("Standard"));
        var letter = new GameObject("letter", typeof(MeshRenderer)).AddComponent<Letter>();
        // The shared material is set first, so reading .material later makes a per-renderer copy.
        letter.GetComponent<MeshRenderer>().sharedMaterial = shared;

        letter.SetValue('b');
        Assert.Equal('b', letter.GetLetterValue);
        // Lowercase 'b' still finds letter_B. The texture goes on the renderer's own copy, so the
        // shared material keeps a null texture.
        Assert.Same(b, letter.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Null(shared.mainTexture);

        letter.SetValue('?');
        Assert.Equal('?', letter.GetLetterValue);
        // An unknown letter falls back to the first texture and logs, yet the stored value stays
        // '?'.
        Assert.Same(a, letter.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.True(Logged("Error: GetLetter ( target: letter_? ) | no match found"));
    }

    [Fact] // The hooks log only with debugThis.
    public void GridObjectBase_HooksLogWhenDebugging()
    {
        var machine = new GameObject("machine").AddComponent<GridObjectBase>();
        machine.OnHoverEnter();
        // Hooks must not log while debugThis is false.
        Assert.Empty(Host.Logs);
        machine.debugThis = true;
        machine.OnHoverEnter();
        machine.OnHoverExit();
        machine.ViewInfo();
        // Each hook logs its own name with the object's name, in call order.
        Assert.Equal(new[] { "Log: OnHoverEnter (machine)", "Log: OnHoverExit (machine)", "Log: ViewInfo (machine)" }, Host.Logs);
    }
}
