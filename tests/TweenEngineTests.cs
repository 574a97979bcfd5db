/*
 * Checks the tween helpers (TweenThis, Tweener and Eases) and the engine helpers
 * (ManagerCoroutine, ManagerUi, GameObjectBase and SerializableBase) against the static host,
 * advancing time with Host.Run and reading values at chosen moments. TweenEngineTest adds a
 * labelled tolerance check and a child-making helper to EngineTest's reset and log search. Tween
 * tests record each value before starting, then compare it when the delay ends, at half time and
 * at the end. The coroutine tests serve a real page from a loopback HTTP listener on a port the
 * system picks, and step the host until the background reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIEventDelegate;
using Xunit;

/// <summary>
/// Shared helpers: value checks and the scene file's part of setting a serialized private field.
/// </summary>
public abstract class TweenEngineTest : EngineTest
{
    protected static void Near(float expected, float actual, string what = "")
    {
        // The absolute gap must be under 0.01; the label says which case failed.
        Assert.True(Math.Abs(expected - actual) < 0.01f, string.Format("{0}: expected {1}, got {2}", what, expected, actual));
    }

    protected static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        // With worldPositionStays false the child keeps a zero local position, so local and world
        // values differ only by the parent.
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}

public class TweenThisTests : TweenEngineTest
{
    // Each tween waits its delay, runs from the current value to the target along the ease
    // (easeIn gives 0.25 at half time), then calls its completion once.
    [Fact]
    public void EachTweenRunsFromCurrentToTargetAfterDelayAlongEaseThenCompletesOnce()
    {
        const float delay = 0.5f, duration = 1f;
        AnimationCurve ease = Eases.easeIn;
        // Each case holds its name, a reader, the value read before the tween starts and the
        // target.
        var cases = new List<(string name, Func<float> read, float from, float to)>();
        var done = new Dictionary<string, int>();
        // Reads the start value before the tween is started, sets the completion count to zero and
        // passes a completion that increments it.
        void Case(string name, Func<float> read, float to, Action<Action> start)
        {
            cases.Add((name, read, read(), to));
            done[name] = 0;
            start(() => done[name]++);
        }

        var world = new GameObject("World");
        world.transform.position = new Vector3(1f, 2f, 3f);
        Case("PositionWorld", () => world.transform.position.y, 10f, c => TweenThis.TweenPositionWorld(world, new Vector3(1f, 10f, 3f), duration, delay, ease, c));
        var parent = new GameObject("Parent");
        parent.transform.position = new Vector3(5f, 0f, 0f);
        var local = Child("Local", parent);
        local.transform.localPosition = new Vector3(1f, 0f, 0f);
        // The parent sits at x 5, so this case would fail if the local x tween moved world x
        // instead.
        Case("PositionLocalX", () => local.transform.localPosition.x, 5f, c => TweenThis.TweenPositionLocalX(local, 5f, duration, delay, ease, c));
        var spline = new GameObject("Spline");
        // A two-point path from the origin to x 8, read on world x.
        Case("Spline", () => spline.transform.position.x, 8f, c => TweenThis.TweenPositionOverSplineWorld(spline, new[] { Vector3.zero, new Vector3(8f, 0f, 0f) }, duration, delay, ease, false, c));
        var rot = new GameObject("Rotation");
        Case("RotationZ", () => rot.transform.localEulerAngles.z, 80f, c => TweenThis.TweenRotationZ(rot, 80f, duration, delay, ease, c));
        var around = new GameObject("Around");
        Case("RotateAround", () => around.transform.localEulerAngles.y, 60f, c => TweenThis.TweenRotateAround(around, Vector3.up, 60f, duration, delay, ease, c));
        var scale = new GameObject("Scale");
        Case("Scale", () => scale.transform.localScale.y, 3f, c => TweenThis.TweenScale(scale, Vector3.one * 3f, duration, delay, ease, c));
        var mesh = new GameObject("Mesh");
        Renderer renderer = mesh.AddComponent<MeshRenderer>();
        // The material's alpha goes from its starting value to 0.
        Case("AlphaMaterial", () => renderer.material.color.a, 0f, c => TweenThis.TweenAlpha(mesh, 0f, duration, delay, ease, c));
        var group = new GameObject("Group").AddComponent<CanvasGroup>();
        Case("AlphaCanvasGroup", () => group.alpha, 0f, c => TweenThis.TweenAlpha(group, 0f, duration, delay, ease, c));
        var image = new GameObject("Image").AddComponent<Image>();
        // Tweening a white image towards red makes green the channel that changes, from 1 to 0.
        Case("ColorRt", () => image.color.g, 0f, c => TweenThis.TweenColor(image.rectTransform, Color.red, duration, delay, ease, c));
        var text = new GameObject("Text").AddComponent<UiText>();
        Case("AlphaText", () => text.GetTextMeshProUGUI.alpha, 0f, c => TweenThis.TweenAlphaText(text, 0f, duration, delay, ease, c));
        var anchored = new GameObject("Anchored").AddComponent<RectTransform>();
        Case("AnchoredY", () => anchored.anchoredPosition.y, 40f, c => TweenThis.TweenAnchoredPositionY(anchored, 40f, duration, delay, ease, c));
        var size = new GameObject("Size").AddComponent<RectTransform>();
        Case("SizeDeltaX", () => size.sizeDelta.x, 300f, c => TweenThis.TweenSizeDeltaX(size, 300f, duration, delay, ease, c));
        var slider = new GameObject("Slider").AddComponent<Slider>();
        Case("Slider", () => slider.value, 1f, c => TweenThis.TweenSlider(slider.gameObject, slider, 1f, duration, delay, ease, c));
        float number = 10f;
        // TweenValue reports through the setter, so the local variable is what moves.
        Case("ValueFloat", () => number, 20f, c => TweenThis.TweenValue(new GameObject("Number"), 10f, 20f, duration, delay, ease, v => number = v, c));
        Color colour = Color.black;
        Case("ValueColor", () => colour.b, 1f, c => TweenThis.TweenValue(new GameObject("Colour"), Color.black, Color.white, duration, delay, ease, v => colour = v, c));

        // After the delay every value is still at its start.
        Host.Run(delay);
        cases.ForEach(k => Near(k.from, k.read(), k.name + " after the delay"));
        Host.Run(duration / 2f);
        // For example, local x from 1 to 5 reads 1 + 4 × 0.25 = 2, and scale from 1 to 3 reads
        // 1.5.
        cases.ForEach(k => Near(k.from + (k.to - k.from) * 0.25f, k.read(), k.name + " at half time"));
        Host.Run(duration / 2f);
        cases.ForEach(k => Near(k.to, k.read(), k.name + " at the end"));
        // An extra second after the end shows that each completion ran exactly once, not once a
        // frame.
        Host.Run(1f);
        cases.ForEach(k => Assert.True(done[k.name] == 1, k.name + " completions: " + done[k.name]));
    }

    // What each cancel mode drops (a dropped tween never completes).
    [Fact]
    public void CancelModesDropWhatTheirCommentsSay()
    {
        var fired = new List<string>();
        // Both tweens run 1 s on a flat ease with no delay and record the object's name plus a tag
        // when they complete; dontCancel is the default.
        void Move(GameObject go, string tag, CancelTweenIfTweeningTypes mode = CancelTweenIfTweeningTypes.dontCancel)
        {
            TweenThis.TweenPositionLocalX(go, 2f, 1f, 0f, Eases.flat, () => fired.Add(go.name + tag), mode);
        }
        void Grow(GameObject go, string tag, CancelTweenIfTweeningTypes mode = CancelTweenIfTweeningTypes.dontCancel)
        {
            TweenThis.TweenScaleX(go, 2f, 1f, 0f, Eases.flat, () => fired.Add(go.name + tag), mode);
        }

        var keep = new GameObject("Keep");             // dontCancel: all three run
        Move(keep, ".m1"); Grow(keep, ".g1"); Move(keep, ".m2");
        var any = new GameObject("Any");               // cancelIfTweening: everything before goes
        Move(any, ".m1"); Grow(any, ".g1"); Grow(any, ".g2", CancelTweenIfTweeningTypes.cancelIfTweening);
        var none = new GameObject("Other");            // same action, none of that type: nothing goes
        Move(none, ".m1"); Grow(none, ".g2", CancelTweenIfTweeningTypes.cancelIfTweeningSameTweenAction);
        var same = new GameObject("Same");             // same action found: every tween goes, not just the match
        Move(same, ".m1"); Grow(same, ".g1"); Grow(same, ".g2", CancelTweenIfTweeningTypes.cancelIfTweeningSameTweenAction);
        var dupe = new GameObject("Dupe");             // dupe: only the tweens of that type go
        Move(dupe, ".m1"); Grow(dupe, ".g1"); Grow(dupe, ".g2", CancelTweenIfTweeningTypes.cancelDupeTweenActionIfTweeningSameTweenAction);

        // Every tween still alive has finished by 1.5 s; the ordinal sort makes the order fixed.
        Host.Run(1.5f);
        fired.Sort(StringComparer.Ordinal);
        // Only the tweens that survived appear: all three on Keep, only g2 on Any and Same, both
        // on Other, and m1 and g2 on Dupe.
        Assert.Equal(new[] { "Any.g2", "Dupe.g2", "Dupe.m1", "Keep.g1", "Keep.m1", "Keep.m2", "Other.g2", "Other.m1", "Same.g2" }, fired);
        Near(2f, dupe.transform.localPosition.x, "dupe keeps the move");
    }

    // Pause, resume, cancel one id or all, IsThisTweening (delayed tweens too), debugTweensOnThis.
    [Fact]
    public void PauseResumeCancelAndReport()
    {
        var go = new GameObject("Crate");
        int moved = 0, scaled = 0;
        // Before any tween is started, the report says the object has none.
        TweenThis.debugTweensOnThis(go);
        Assert.True(Logged("Log: Crate has no Tweens"));
        TweenThis.TweenPositionLocalX(go, 10f, 1f, 0f, Eases.flat, () => moved++);
        // The scale tween has a 0.5 s delay, yet it still counts for IsThisTweening and is listed
        // in the report.
        TweenThis.TweenScaleY(go, 3f, 1f, 0.5f, Eases.flat, () => scaled++);
        Assert.True(TweenThis.IsThisTweening(go));
        TweenThis.debugTweensOnThis(go);
        Assert.True(Logged("Log: Crate's Tweens are , MOVE_LOCAL_X , SCALE_Y"));

        Host.Run(0.5f);
        // A flat tween from 0 to 10 over 1 s reads 5 at half time.
        Near(5f, go.transform.localPosition.x);
        TweenThis.PauseThis(go);
        Host.Run(1f);
        Near(5f, go.transform.localPosition.x, "paused");
        Near(1f, go.transform.localScale.y, "paused");
        // After the resume, the move finishes, and the scale, whose delay has now passed, is
        // halfway from 1 to 3, at 2.
        TweenThis.ResumeThis(go);
        Host.Run(0.5f);
        Assert.Equal(1, moved);
        Near(2f, go.transform.localScale.y, "resumed");

        TweenThis.TweenPositionLocalX(go, 0f, 1f, 0f, Eases.flat, () => moved++);
        // The id comes from LeanTween.descriptions, matched on the MOVE_LOCAL_X action, so only
        // the new move back to 0 is cancelled.
        TweenThis.CancelThis(go, Array.Find(LeanTween.descriptions(go), d => d.type == TweenAction.MOVE_LOCAL_X).uniqueId);
        Host.Run(0.5f);
        Near(10f, go.transform.localPosition.x, "cancelled by id");
        Near(3f, go.transform.localScale.y, "the other one ran on");
        Assert.Equal((1, 1), (moved, scaled));

        TweenThis.TweenPositionLocalX(go, 0f, 1f, 0f, Eases.flat, () => moved++);
        TweenThis.TweenScaleY(go, 1f, 1f, 0.5f, Eases.flat, () => scaled++);
        // Cancelling without an id drops both, the delayed one too, and IsThisTweening turns false
        // at once.
        TweenThis.CancelThis(go);
        Assert.False(TweenThis.IsThisTweening(go));
        Host.Run(2f);
        Assert.Equal((1, 1), (moved, scaled));
        Near(10f, go.transform.localPosition.x, "cancelled");
    }

    // WiggleScaleGrow swells x and back, then y and back, each completion once.
    [Fact]
    public void WiggleScaleGrowSwellsXThenYBackToTheStartScale()
    {
        var go = new GameObject("Button");
        go.transform.localScale = new Vector3(2f, 2f, 2f);
        int first = 0, second = 0;
        // The timeline: at 1 s x is 3 and y is still 2; the first completion has run by 1.5 s; at
        // 2 s x is back at 2 and y is at 3; by 3 s both have completed and the scale is exactly 2
        // again.
        TweenThis.WiggleScaleGrow(go, 3f, 1f, 0.5f, () => first++, () => second++);
        Host.Run(1f);
        Near(3f, go.transform.localScale.x, "x at its middle");
        Near(2f, go.transform.localScale.y, "y waits");
        Host.Run(0.5f);
        Assert.Equal((1, 0), (first, second));
        Host.Run(0.5f);
        Near(2f, go.transform.localScale.x, "x back");
        Near(3f, go.transform.localScale.y, "y at its middle");
        Host.Run(1f);
        Assert.Equal((1, 1), (first, second));
        Assert.Equal(new Vector3(2f, 2f, 2f), go.transform.localScale);
    }

    // TweenLayoutElementData tweens only the sides set (not -1) on both ends, and completes even
    // when none is.
    [Fact]
    public void LayoutElementTweenSkipsUnsetSidesAndStillCompletes()
    {
        var row = new GameObject("Row");
        var element = row.AddComponent<LayoutElement>();
        element.minWidth = 100f;
        // The element starts at minWidth 100; the data sets minWidth to 200 and preferredWidth to
        // 300, but the element's preferredWidth is left at LayoutElement's default of -1.
        var data = new LayoutElementData { layoutElementSource = element, minWidth = 200f, preferredWidth = 300f };
        // Data with no side set at all, which must still complete.
        var unset = new LayoutElementData { layoutElementSource = new GameObject("Unset").AddComponent<LayoutElement>() };
        int rowDone = 0, unsetDone = 0;
        TweenThis.TweenLayoutElementData(row, data, 1f, 0f, Eases.flat, () => rowDone++);
        TweenThis.TweenLayoutElementData(unset.layoutElementSource.gameObject, unset, 1f, 0f, Eases.flat, () => unsetDone++);
        Host.Run(0.5f);
        // The set side goes from 100 to 200, so it reads 150 at half time; preferredWidth stays -1
        // because the element's own side is unset.
        Near(150f, element.minWidth);
        Host.Run(1f);
        Near(200f, element.minWidth);
        Near(-1f, element.preferredWidth, "unset side");
        Assert.Equal((1, 1), (rowDone, unsetDone));
    }
}

public class TweenerTests : TweenEngineTest
{
    // onEnabled starts the tween its triggerType picks; the link starts with it; a tweener
    // without onEnabled switches itself off; OnCompleteEvents run when it completes.
    [Fact]
    public void EnabledTweenerStartsItsTweenAndLinkAndRunsItsEventsOnCompletion()
    {
        var panel = new GameObject("Panel");
        // The panel starts inactive, so its onEnabled tween waits for activation.
        panel.SetActive(false);
        var slide = panel.AddComponent<Tweener>();
        slide.onEnabled = true;
        slide.triggerType = TriggerTypes.TweenPositionLocalY;
        slide.targetFloat = 4f;
        slide.duration = 1f;

        var badge = new GameObject("Badge").AddComponent<Tweener>();
        // A tweener without onEnabled switches itself off when added.
        Assert.False(badge.enabled);
        badge.triggerType = TriggerTypes.TweenScaleXGo;
        badge.targetFloat = 3f;
        badge.duration = 1f;
        slide.link = badge;

        var fade = new GameObject("Fade");
        var group = fade.AddComponent<CanvasGroup>();
        var fadeOut = fade.AddComponent<Tweener>();
        fadeOut.triggerType = TriggerTypes.TweenAlphaCanvasGroup;
        fadeOut.targetFloat = 0f;
        // The fade is started by name through an EventDelegate when the slide completes.
        slide.OnCompleteEvents.Add(new EventDelegate(fadeOut, "TriggerTweener"));

        Host.Run(0.5f);
        Near(0f, panel.transform.localPosition.y, "nothing before it is enabled");
        panel.SetActive(true);
        Host.Run(0.5f);
        // Both the slide (y from 0 to 4) and its link (scale x from 1 to 3) are halfway at 0.5 s.
        Near(2f, panel.transform.localPosition.y, "slide");
        Near(2f, badge.transform.localScale.x, "link");
        Host.Run(0.5f);
        Near(4f, panel.transform.localPosition.y, "slide");
        Near(3f, badge.transform.localScale.x, "link");
        Near(1f, group.alpha, "the event waits for completion");
        Host.Run(0.25f);
        // Within 0.25 s after the slide completes, the triggered fade has brought the alpha to 0.
        Near(0f, group.alpha, "event");
    }

    // Loop restarts the tween; SetValuesToThese copies a tweener's set-up and starts it;
    // destroying a tweener cancels its target's tweens.
    [Fact]
    public void LoopRestartsCopiedValuesRunAndDestroyCancels()
    {
        var spinner = new GameObject("Spinner");
        var loop = spinner.AddComponent<Tweener>();
        loop.triggerType = TriggerTypes.TweenScaleFromZeroGo;
        loop.targetVector3 = Vector3.one * 2f;
        loop.duration = 1f;
        loop.loop = true;
        // Scales from zero to 2 over 1 s and restarts when done.
        loop.TriggerTweener();

        var box = new GameObject("Box");
        var source = new GameObject("Source").AddComponent<Tweener>();
        source.triggerType = TriggerTypes.TweenPositionWorldX;
        source.targetGo = box;
        source.targetFloat = 6f;
        source.duration = 2f;
        var copy = new GameObject("Copy").AddComponent<Tweener>();
        // The copy takes the source's set-up at this call and starts it: world x from 0 to 6 over
        // 2 s on the box.
        copy.SetValuesToThese(source, true);
        // A looping copy of a Vector2 tween on another object's RectTransform.
        var panel = new GameObject("Panel").AddComponent<RectTransform>();
        // The source changes after the first copy, which keeps the earlier set-up; the second copy
        // gets a looping anchored tween from 0 to 8 on the panel.
        source.triggerType = TriggerTypes.TweenAnchoredPosition;
        source.targetRt = panel;
        source.targetVector2 = new Vector2(8f, 0f);
        source.loop = true;
        var slide = new GameObject("Slide").AddComponent<Tweener>();
        slide.SetValuesToThese(source, true);

        Host.Run(0.5f);
        Near(1f, spinner.transform.localScale.x, "first pass");
        Host.Run(0.75f);
        // At 1.25 s the loop is in its second pass, a quarter through: 0.25 × 2 = 0.5; the box is
        // at 6 × 1.25 / 2 = 3.75, and the panel at 8 × 1.25 / 2 = 5.
        Near(0.5f, spinner.transform.localScale.x, "second pass");
        Near(3.75f, box.transform.position.x, "copied tween");
        Near(5f, panel.anchoredPosition.x, "copied Vector2");

        // Destroying each tweener component cancels its target's tweens, so the values stay where
        // they were at 1.25 s.
        UnityEngine.Object.Destroy(loop);
        UnityEngine.Object.Destroy(copy);
        UnityEngine.Object.Destroy(slide);
        Host.Run(2f);
        Near(0.5f, spinner.transform.localScale.x, "loop cancelled");
        Near(3.75f, box.transform.position.x, "copy cancelled");
        Near(5f, panel.anchoredPosition.x, "RectTransform tween cancelled");
    }
}

public class EasesTests : TweenEngineTest
{
    // The curves' values, and LogAnimationCurveData logs every key (none for an empty curve).
    [Fact]
    public void CurvesEvaluateAsTheirCommentsSayAndEveryKeyIsLogged()
    {
        // flat is linear; comeBack reaches 1 at half time and returns to 0;
        // comeBackButHangInMiddle holds at 1 from 0.15 to 0.85.
        Near(0.5f, Eases.flat.Evaluate(0.5f));
        Near(1f, Eases.comeBack.Evaluate(0.5f));
        Near(0f, Eases.comeBack.Evaluate(1f));
        foreach (float t in new[] { 0.15f, 0.3f, 0.5f, 0.7f, 0.85f })
        {
            Near(1f, Eases.comeBackButHangInMiddle.Evaluate(t), "hang at " + t);
        }
        Near(0f, Eases.comeBackButHangInMiddle.Evaluate(1f));

        Eases.LogAnimationCurveData(new AnimationCurve());
        // Logging an empty curve adds nothing to the logs, which the reset emptied.
        Assert.Empty(Host.Logs);
        Eases.LogAnimationCurveData(Eases.comeBackButHangInMiddle);
        // The hang curve has four keys, and each is logged in a block that starts with its
        // in-tangent.
        Assert.Equal(4, Host.Logs.FindAll(l => l.StartsWith("Log: inTangent: ")).Count);
        Assert.True(Logged("inTangent: 6.666667\noutTangent: 6.666667\ntangentMode: 0\ntime: 0\nvalue: 0"));
        Assert.True(Logged("time: 0.85\nvalue: 1"));
    }
}

public class EngineHelperTests : TweenEngineTest
{
    static void StepUntil(Func<bool> done)
    {
        // Steps the host and sleeps 3 ms, up to 1000 times, so work on other threads can finish;
        // it stops as soon as the condition holds.
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Host.Step();
            Thread.Sleep(3);
        }
    }

    static int FreePort()
    {
        // Binding port 0 lets the system pick a free port; the probe is stopped so the port can be
        // used again.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // The waits call after their time; a stopped one never does; each target keeps its own
    // list, dropped when its last coroutine stops.
    [Fact]
    public void WaitAndTriggerCallAfterTheWaitAndStopKeepsThePerTargetLists()
    {
        var coroutines = new GameObject("Managers").AddComponent<ManagerCoroutine>();
        var sfx = new GameObject("Sfx");
        var music = new GameObject("Music");
        int a = 0, b = 0, c = 0, d = 0;
        // The first two waits take 1 s on the sfx target; the music wait takes 2 s on its own
        // target.
        var first = coroutines.WaitAndTrigger(1f, () => a++, sfx);
        var both = coroutines.WaitAndTriggers(1f, new Action[] { () => b++, () => c++ }, sfx);
        var other = coroutines.WaitAndTrigger(2f, () => d++, music);

        Host.Run(0.9f);
        Assert.Equal((0, 0, 0), (a, b, c));
        // Stopped at 0.9 s, the first wait never calls, while both actions of the second run by
        // 1.1 s.
        coroutines.StopThisCoroutine(first, sfx);
        Host.Run(0.2f);
        Assert.Equal((0, 1, 1), (a, b, c));

        // The first stop of the finished wait logs nothing; the second cannot find an entry for
        // Sfx, which shows that target's list was dropped, while the music list is untouched.
        coroutines.StopThisCoroutine(both, sfx);
        Assert.False(Logged("can't find an entry"));
        coroutines.StopThisCoroutine(both, sfx);
        Assert.True(Logged("Error: GetCoroutinePackEntry ( forThis: Sfx ) | can't find an entry for that"));
        Assert.False(Logged("forThis: Music"));
        Host.Run(1f);
        // The music wait still calls, at 2.1 s in all.
        Assert.Equal(1, d);
    }

    // MakeWebRequest hands a served page's text to onDone, or logs the error and calls nothing.
    [Fact]
    public void MakeWebRequestHandsTheTextOnOrLogsTheError()
    {
        var coroutines = new GameObject("Managers").AddComponent<ManagerCoroutine>();
        int port = FreePort();
        using (var http = new HttpListener())
        {
            http.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            http.Start();
            // Serves one request on a background task and answers with text naming the requested
            // path.
            Task.Run(() =>
            {
                HttpListenerContext context = http.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("words at " + context.Request.Url.AbsolutePath);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            string got = null;
            coroutines.MakeWebRequest(string.Format("http://127.0.0.1:{0}/list.txt", port), text => got = text);
            // The reply arrives on another thread, so the host is stepped until the callback has
            // set the result.
            StepUntil(() => got != null);
            Assert.Equal("words at /list.txt", got);
        }

        string failed = null;
        // Nothing listens on this new port, so the request fails: the error and the URL are
        // logged, and the callback never runs.
        string url = string.Format("http://127.0.0.1:{0}/gone", FreePort());
        coroutines.MakeWebRequest(url, text => failed = text);
        StepUntil(() => Logged("An unknown error occured"));
        Assert.True(Logged("urlToCall: " + url));
        Assert.Null(failed);
    }

    // Look-ups by id and type (an empty entry is skipped with an error; none: an error, then
    // the typed getter throws); SetUp logs a pause-menu button it can't rewire; IsPointerOverGameObject
    // needs the pointer over UI and a selected UI object.
    [Fact]
    public void UiLooksUpByIdAndTypeLogsWhatItCannotFindAndReadsThePointer()
    {
        var canvas = new GameObject("Canvas");
        var ui = canvas.AddComponent<ManagerUi>();
        var play = Child("Play", canvas).AddComponent<UiButton>();
        var logo = Child("Logo", canvas).AddComponent<Image>();
        // Set fills the private list as a scene would, with an empty entry, a button and an image;
        // the ids match the objects' names here.
        Set(ui, "uiDictionary", new[] { new InfoUiDictionary(), new InfoUiDictionary { valueButton = play }, new InfoUiDictionary { valueImage = logo } });

        Assert.Same(play, ui.GetButton("Play"));
        Assert.Same(logo, ui.GetImage("Logo"));
        Assert.True(Logged("Error: A InfoUiDictionary entry has no values!"));
        // "Logo" has no UiButton entry, so the look-up logs an error and the typed getter throws.
        Assert.Throws<NullReferenceException>(() => ui.GetButton("Logo"));
        Assert.True(Logged("Error: GetUiDictionaryEntryById ( targetId: Logo , targetType: UiButton ) | no entry by this id"));

        var menu = new GameObject("PauseMenu");
        Child("Pause", menu);
        Child("Options", menu).AddComponent<UiButton>();
        // Of the menu's children, the plain "Pause" object passes without a log, while the
        // unsupported "Options" button is logged.
        ui.SetUp(menu, null);
        Assert.True(Logged("Error: SetUp has no support for a button with a name matching: Options"));

        var events = new GameObject("EventSystem").AddComponent<EventSystem>();
        // The result is true only when the host reports the pointer over UI and the selected
        // object is the UI button; a plain selected object, or the pointer off UI, gives false.
        Host.pointerOverUi = true;
        events.SetSelectedGameObject(play.gameObject);
        Assert.True(ui.IsPointerOverGameObject);
        events.SetSelectedGameObject(new GameObject("Floor"));
        Assert.False(ui.IsPointerOverGameObject);
        Host.pointerOverUi = false;
        events.SetSelectedGameObject(play.gameObject);
        Assert.False(ui.IsPointerOverGameObject);
    }

    // GetTransformByName looks at direct children only (none: null and a log); the manager
    // shortcuts of GameObjectBase and SerializableBase give each manager's instance.
    [Fact]
    public void ChildrenByNameAndManagerShortcuts()
    {
        var managers = new GameObject("Managers");
        var game = managers.AddComponent<ManagerGame>();
        var ui = managers.AddComponent<ManagerUi>();
        var coroutine = managers.AddComponent<ManagerCoroutine>();
        var sfx = managers.AddComponent<ManagerSfx>();
        var music = managers.AddComponent<ManagerMusic>();
        var debug = managers.AddComponent<ManagerDebug>();
        var test = managers.AddComponent<ManagerTest>();

        var box = new GameObject("Box");
        var lid = Child("Lid", box);
        Child("Hinge", lid);
        var behaviour = box.AddComponent<GameObjectBase>();
        // Only direct children match; the grandchild "Hinge" gives null and a log.
        Assert.Same(lid.transform, behaviour.GetTransformByName("Lid"));
        Assert.Null(behaviour.GetTransformByName("Hinge"));
        Assert.True(Logged("Log: GetTransformByName ( targetName: Hinge ) | no child by that name"));

        // A CoroutinePackEntry, seen as SerializableBase, reaches the same seven manager instances
        // as the GameObjectBase component.
        SerializableBase data = new CoroutinePackEntry();
        Assert.Equal(new object[] { game, ui, coroutine, sfx, music, debug, test },
            new object[] { behaviour.GetGame, behaviour.GetUi, behaviour.GetCoroutine, behaviour.GetSfx, behaviour.GetMusic, behaviour.GetDebug, behaviour.GetTest });
        Assert.Equal(new object[] { game, ui, coroutine, sfx, music, debug, test },
            new object[] { data.GetGame, data.GetUi, data.GetCoroutine, data.GetSfx, data.GetMusic, data.GetDebug, data.GetTest });
    }
}
