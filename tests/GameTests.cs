/*
 * Plays the word-factory example scene through the same text commands the program accepts, such as
 * press, floor, at, click, choose, wait, axis and key, then checks money, click mode, spawned
 * objects, sounds and tweens. Each test gets a fresh scene from WordFactoryScene.Build, and the
 * base class resets the static host before and after. The helpers read the Money label, spawn
 * pooled prefabs under the scene's dynamic parent, place letters by hand and find the components
 * that are active. The later tests pin down faults the jobs rest on: duplicate singletons, refused
 * builds, a full combiner store and an overfull sound pool.
 */
using System;
using System.IO;
using System.Linq;
using Lean;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The word-factory game, on the example's own scene, played through its commands.
/// </summary>
public class GameTests : EngineTest
{
    /// <summary>
    /// The scene's objects as WordFactoryScene.Build returns them; every helper and assertion
    /// reaches the game through this.
    /// </summary>
    readonly WordFactoryScene.Objects s;

    public GameTests()
    {
        // xUnit makes a new instance for each test, so this runs after the base constructor's
        // reset and every test starts on its own scene.
        s = WordFactoryScene.Build();
        // The buy buttons are made in the first frame and take their listeners in the next.
        Host.Run(0.05f);
    }

    /// <summary>
    /// Runs each command in order through Program.Execute, the entry the README session also uses,
    /// and throws the returned output away.
    /// </summary>
    static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Execute(line);
        }
    }

    string Money
    {
        // The text of the UI entry with id "Money", with a thousands separator, as in "1,100".
        get { return s.ui.GetText("Money").Text; }
    }

    GameObject Spawn(GameObject prefab, float x, float z)
    {
        // Spawns at floor height under s.dynamic, so tests that count the children of dynamic also
        // see these objects.
        return LeanPool.Spawn(prefab, new Vector3(x, 0f, z), Quaternion.identity, s.dynamic);
    }

    // A letter as a generator makes it, here placed by hand.
    Letter Drop(char value, Vector3 at)
    {
        Letter letter = LeanPool.Spawn(s.letter, at, Quaternion.identity, s.dynamic).GetComponent<Letter>();
        // Sets the letter's value and makes its key the same single character, as both appear on a
        // generated letter.
        letter.SetValue(value);
        letter.key = value.ToString();
        return letter;
    }

    static bool Playing(string clip)
    {
        // True when any AudioSource in the scene is playing a clip with that name.
        return UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(a => a.isPlaying && a.clip.name == clip);
    }

    static T[] Active<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // The distance between the two points must be under 0.01.
        Assert.True((expected - actual).magnitude < 0.01f, string.Format("expected {0}, got {1}", expected, actual));
    }

    Color HighlightColour
    {
        // The colour of the build highlight's material: green where the chosen machine may go and
        // red where it may not, as later tests show.
        get { return s.highlight.GetComponent<MeshRenderer>().material.color; }
    }

    [Fact]
    public void StartBuildsOneBuyButtonPerMachineAndPaysTheIncome()
    {
        // Money starts at 1,100 and gains 100 over 10 seconds of run time, reaching 1,200.
        Assert.Equal("1,100", Money);
        Transform content = s.ui.GetRectTransform("BuildContent");
        // One buy button for each machine, in this order; child 2 is the combiner, and later tests
        // use that index.
        Assert.Equal(new[] { "Generator", "Treadmill", "Combiner", "Seller" }, content.Cast<Transform>().Select(t => t.name));
        Transform combiner = content.GetChild(2);
        // The label carries the name, the $250 price and a description, with TextMeshPro size tags
        // shrinking the last two lines.
        Assert.Equal("Combiner\n<size=75%>$250\n<size=50%>Builds words from letters", combiner.GetComponentInChildren<UiText>().Text);
        Assert.Same(s.game.GetMachineInfo("Combiner").previewImage, combiner.GetChild(0).GetComponent<Image>().sprite);
        Host.Run(10f);
        Assert.Equal("1,200", Money);
    }

    [Fact]
    public void ModeButtonsSetTheClickModeAndABuyButtonChoosesTheMachine()
    {
        RectTransform panel = s.ui.GetRectTransform("BuildSelection");
        // The 0.3 s wait lets the selection panel slide: Build mode shows it at x 0, and Rotate
        // moves it to 250.
        Do("press Build", "wait 0.3");
        Assert.Equal(Player.ClickActionTypes.ChooseBuilding, s.player.GetClickActionType);
        Assert.Equal(Color.yellow, s.ui.GetImage("Build").color);
        Assert.Equal(0f, panel.anchoredPosition.x, 3);
        Do("press Rotate", "wait 0.3");
        Assert.Equal(Player.ClickActionTypes.Rotate, s.player.GetClickActionType);
        Assert.Equal(Color.white, s.ui.GetImage("Build").color);
        Assert.Equal(Color.yellow, s.ui.GetImage("Rotate").color);
        Assert.Equal(250f, panel.anchoredPosition.x, 3);
        // Pressing the active mode's button again returns the click mode to Nothing and the button
        // to white.
        Do("press Rotate");
        Assert.Equal(Player.ClickActionTypes.Nothing, s.player.GetClickActionType);
        Assert.Equal(Color.white, s.ui.GetImage("Rotate").color);
        // A buy button switches the click mode to Build, and the highlight is green over free
        // floor.
        Do("press Treadmill");
        Assert.Equal(Player.ClickActionTypes.Build, s.player.GetClickActionType);
        Assert.Equal(Color.green, HighlightColour);
    }

    [Fact]
    public void AClickOnFreeFloorTakesTheCostAndRaisesTheMachine()
    {
        // Both floor points snap to the same cell, (2, 0, 3): 2.3 goes to 2 and 2.8 goes to 3.
        Do("press Generator", "floor 2 3");
        Near(new Vector3(2f, 0f, 3f), s.highlight.position);
        Do("floor 2.3 2.8");
        Near(new Vector3(2f, 0f, 3f), s.highlight.position);
        Do("click");
        // The generator costs 100, so 1,100 becomes 1,000, and the new machine starts below the
        // floor.
        Assert.Equal("1,000", Money);
        Transform machine = s.dynamic.Cast<Transform>().Single(t => t.name == "Generator(Clone)");
        Assert.True(machine.position.y < 0f);
        float widest = 0f;
        // Over 60 steps the machine rises to y 0 and its scale overshoots past 1.2 before settling
        // at 1.
        for (int i = 0; i < 60; i++)
        {
            Host.Step();
            widest = Math.Max(widest, machine.localScale.x);
        }
        Near(new Vector3(2f, 0f, 3f), machine.position);
        Assert.True(widest > 1.2f);
        Assert.Equal(1f, machine.localScale.x, 3);
    }

    [Fact]
    public void ARotateClickTurnsAMachineAQuarterOnceWhileItTurns()
    {
        GameObject belt = Spawn(s.treadmill, 1f, 2f);
        // The second click comes 0.1 s into the first turn and is ignored, so the belt ends at 90
        // degrees rather than 180.
        Do("press Rotate", "at 1 0.45 2", "click", "wait 0.1", "click", "wait 0.5");
        Assert.Equal(90f, belt.transform.eulerAngles.y, 1);
        // A rotate click on empty floor turns nothing.
        Do("floor 4 4", "click", "wait 0.5");
        Assert.Equal(90f, belt.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void DeleteModeShowsTheBannerAndDespawnsOneMachine()
    {
        GameObject seller = Spawn(s.seller, -1f, 2f);
        GameObject banner = s.ui.GetRectTransform("DeleteMode").gameObject;
        Do("press Delete");
        Assert.True(banner.activeSelf);
        Assert.Equal(Color.yellow, s.ui.GetImage("Delete").color);
        // The click on the seller despawns it into the pool, so it is inactive rather than
        // destroyed, hides the banner and ends Delete mode.
        Do("at -1 0.9 2", "click");
        Assert.False(seller.activeSelf);
        Assert.False(banner.activeSelf);
        Assert.Equal(Player.ClickActionTypes.Nothing, s.player.GetClickActionType);
    }

    [Fact]
    public void AClickedGeneratorOffersTheLettersAndMakesTheChosenOne()
    {
        Generator generator = Spawn(s.generator, -2f, 2f).GetComponent<Generator>();
        // After 3.05 s the generator's letter options equal the word manager's full letter set.
        Host.Run(3.05f);
        Assert.Equal(s.words.GetAllLetters, generator.GetTargetValueOptions);
        string random = s.words.GetRandomWord;
        // The random word is in the list that wordsByLength holds for its length.
        Assert.Contains(s.words.wordsByLength[random.Length].Cast<WordContainer>(), w => w.word == random);
        Do("at -2 0.9 2", "click");
        TMP_Dropdown dropdown = s.dropdown.GetComponent<TMP_Dropdown>();
        Assert.True(s.ui.GetCanvasGroup("GeneratorSelection").gameObject.activeSelf);
        // One dropdown option for each letter, showing its cost of $5, plus a final "turn off".
        Assert.Equal(s.words.GetAllLetters.Length + 1, dropdown.options.Count);
        Assert.Equal("<b>a</b>: <i>-$5</i>", dropdown.options[0].text);
        Assert.Equal("turn off", dropdown.options.Last().text);
        Assert.Equal("Select a Letter to Generate", s.dropdown.GetText.Text);
        // A dropdown reports changes only, and "a" is option 0: turn off first, then a.
        Do("choose turn off", "wait 0.5", "at -2 0.9 2", "click", "choose a", "wait 1");
        // Exactly one letter is made: 'a', worth 2, with the letter_A texture, at (-1, 0.75, 2),
        // one unit along x from the generator at -2.
        Letter letter = Active<Letter>().Single();
        Assert.Equal('a', letter.letterValue);
        Assert.Equal(2, letter.value);
        Assert.Equal("letter_A", letter.GetComponent<MeshRenderer>().material.mainTexture.name);
        Near(new Vector3(-1f, 0.75f, 2f), letter.transform.position);
        // Making the letter costs 5, so 1,100 becomes 1,095, and a red "-$5" popup appears.
        Assert.Equal("1,095", Money);
        MoneyEarned popup = Active<MoneyEarned>().Single();
        Assert.Equal("-$5", popup.GetComponentInChildren<TextMeshPro>().text);
        Assert.Equal(Color.red, popup.GetComponent<MeshRenderer>().material.color);
        // Once turned off, the generator makes nothing more over 2 s: still one letter, and money
        // stays 1,095.
        Do("at -2 0.9 2", "click", "choose turn off", "wait 2");
        Assert.Single(Active<Letter>());
        Assert.Equal("1,095", Money);
    }

    [Fact]
    public void ATreadmillCarriesWhatLiesOnItAlongItsOwnX()
    {
        GameObject belt = Spawn(s.treadmill, 0f, 2f);
        Letter letter = Drop('a', new Vector3(0f, 0.75f, 2f));
        Host.Run(0.5f);
        // The letter moves 0.5 along x in 0.5 s, so the belt carries at one unit per second.
        Near(new Vector3(0.5f, 0.75f, 2f), letter.transform.position);
        Assert.Equal(300f, belt.transform.GetChild(0).localEulerAngles.y, 1);
        // The belt texture's y offset tracks 0.75 times the elapsed time.
        Assert.Equal(0.75 * Time.time, s.treadmillMaterial.mainTextureOffset.y, 0.001);
        // Turned 90 degrees about y, the belt's own x points to world -z, so in 0.25 s the letter
        // goes from z 2 to z 1.75.
        belt.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Host.Run(0.25f);
        Near(new Vector3(0.5f, 0.75f, 1.75f), letter.transform.position);
        // A turned letter goes the belt's way; the second component of moveVector is the belt's z.
        letter.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Set(belt.GetComponent<Treadmill>(), "moveVector", new Vector2(0f, 1f));
        Host.Run(0.25f);
        // After the belt's z turns to world +x, the letter moves from x 0.5 to 0.75 in 0.25 s.
        Near(new Vector3(0.75f, 0.75f, 1.75f), letter.transform.position);
    }

    [Fact]
    public void TheCombinerBuildsTheLongestWordFromTheStoreAndTheLetter()
    {
        GameObject combiner = Spawn(s.combiner, 0f, 0f);
        Transform pipe = combiner.transform.GetChild(2);
        // The letters w, r, d, w, o are fed one a step; "word" uses four of them and leaves one w
        // in the store.
        foreach (char c in "wrdwo")
        {
            Drop(c, new Vector3(0f, 0.75f, 0f));
            Host.Step();
        }
        Assert.True(Logged("built word   word"));
        Word word = Active<Word>().Single();
        // The built word is worth 46, shows "word" on both of its text faces and leaves at (2,
        // 0.75, 0).
        Assert.Equal(46, word.value);
        Assert.Equal(new[] { "word", "word" }, word.GetComponentsInChildren<TextMeshPro>().Select(t => t.text));
        Near(new Vector3(2f, 0.75f, 0f), word.transform.position);
        Assert.True(Playing("increase"));
        Host.Step();
        // One step after the build, the pipe (child 2) has swelled past scale 1.
        Assert.True(pipe.localScale.x > 1f);
        Host.Run(0.3f);
        // The letters that went into the word move to (-1, 0.75, 0) and are all gone within
        // another 0.7 s.
        Assert.All(Active<Letter>(), l => Near(new Vector3(-1f, 0.75f, 0f), l.transform.position));
        Host.Run(0.7f);
        Assert.Empty(Active<Letter>());
        Drop('z', new Vector3(0f, 0.75f, 0f));
        Host.Step();
        // The leftover w plus the new z make the store "[w,z,]".
        Assert.Equal("Log: stored letters   [w,z,]", Host.Logs.Last(l => l.Contains("stored letters")));
        // Every stored letter and the incoming one: a word as long as the store plus one.
        Spawn(s.combiner, 0f, 4f);
        // q, u and i are stored, and the incoming z completes "quiz", which uses the whole store.
        foreach (char c in "quiz")
        {
            Drop(c, new Vector3(0f, 0.75f, 4f));
            Host.Step();
        }
        Assert.True(Logged("built word   quiz"));
    }

    [Fact]
    public void TheSellerPaysAnItemsValueWithARisingPopup()
    {
        GameObject seller = Spawn(s.seller, 0f, 0f);
        // The word starts at x -0.6, close enough for the seller at the origin to take it in one
        // step.
        Word word = LeanPool.Spawn(s.word, new Vector3(-0.6f, 0.75f, 0f), Quaternion.identity, s.dynamic).GetComponent<Word>();
        word.key = "word";
        word.value = 46;
        Host.Step();
        // Selling pays the word's value: 1,100 plus 46 is 1,146, with a black "+$46\nword" popup.
        Assert.Equal("1,146", Money);
        MoneyEarned popup = Active<MoneyEarned>().Single();
        Assert.Equal("+$46\nword", popup.GetComponentInChildren<TextMeshPro>().text);
        Assert.Equal(Color.black, popup.GetComponent<MeshRenderer>().material.color);
        Assert.True(Playing("earnPoint"));
        Host.Run(0.1f);
        // 0.1 s after the sale, the seller's child 1 has squashed below scale 1.
        Assert.True(seller.transform.GetChild(1).localScale.x < 1f);
        Host.Run(0.85f);
        // By 0.95 s the popup has risen to y 5 and faces the same way as the camera; by 1.05 s it
        // and the word are despawned.
        Assert.Equal(5f, popup.transform.position.y, 1);
        Assert.True(s.camera.transform.rotation == popup.transform.rotation);
        Host.Run(0.1f);
        Assert.False(popup.gameObject.activeSelf);
        Assert.False(word.gameObject.activeSelf);
    }

    [Fact]
    public void ForceRecoupPaysAThirdAndLeavesAPoof()
    {
        Letter letter = Drop('a', new Vector3(5f, 0.75f, 5f));
        letter.value = 10;
        letter.ForceRecoup();
        // With a value of 10, recouping pays 3 (1,100 becomes 1,103), despawns the letter and
        // leaves a WaitAndDespawn effect at its spot.
        Assert.Equal("1,103", Money);
        Assert.False(letter.gameObject.activeSelf);
        Near(new Vector3(5f, 0.75f, 5f), Active<WaitAndDespawn>().Single().transform.position);
    }

    [Fact]
    public void AxesMoveTurnAndZoomTheRigUnlessTheDropdownIsOpen()
    {
        Transform rig = s.player.transform;
        Do("axis Horizontal 1", "wait 0.05");
        // Holding Horizontal at 1 for 0.05 s moves the rig 1.5 along x; after another second and a
        // quick Indical turn, the rig stands at x 25 facing 357 degrees.
        Near(new Vector3(1.5f, 0f, 0f), rig.position);
        Do("wait 1", "axis Horizontal 0", "axis Indical 1", "wait 0.05", "axis Indical 0");
        Near(new Vector3(25f, 0f, 0f), rig.position);
        Assert.Equal(357f, rig.eulerAngles.y, 1);
        // Scrolling up brings the camera to (0, 2, -2), and scrolling down puts it back at (0, 10,
        // -10).
        Do("axis Mouse ScrollWheel 1", "wait 0.05");
        Near(new Vector3(0f, 2f, -2f), s.camera.transform.localPosition);
        Do("axis Mouse ScrollWheel -1", "wait 0.05", "axis Mouse ScrollWheel 0");
        Near(new Vector3(0f, 10f, -10f), s.camera.transform.localPosition);
        // With the generator dropdown open, the Horizontal axis leaves the rig where it is, but
        // Escape still pauses.
        s.ui.GetCanvasGroup("GeneratorSelection").gameObject.SetActive(true);
        Do("axis Horizontal -1", "wait 0.5", "key Escape");
        Near(new Vector3(25f, 0f, 0f), rig.position);
        Assert.True(s.ui.IsPaused);
    }

    [Fact]
    public void EscapePausesResumeResumesMainMenuLoadsTheMenu()
    {
        // Escape pauses, and the pause menu reaches alpha 1 within 0.3 s with its first child
        // shown.
        Do("key Escape", "wait 0.3");
        Assert.True(s.ui.IsPaused);
        Assert.Equal(1f, s.pauseMenu.GetComponent<CanvasGroup>().alpha, 3);
        Assert.True(s.pauseMenu.transform.GetChild(0).gameObject.activeSelf);
        Do("press Resume", "wait 0.3");
        Assert.False(s.ui.IsPaused);
        Assert.False(s.pauseMenu.activeSelf);
        // MainMenu shows the fader, and 0.8 s later the "Menu" scene is active and the game
        // manager is destroyed, which is why Assert.False on the object holds.
        Do("key Escape", "wait 0.3", "press MainMenu");
        Assert.True(s.fader.gameObject.activeSelf);
        Host.Run(0.8f);
        Assert.Equal("Menu", Host.activeScene);
        Assert.False(s.game);
    }

    [Fact]
    public void SoundsTakeFreeSourcesAndTheMusicLoopsOnItsGroup()
    {
        AudioSource[] pool = s.sfx.GetComponentsInChildren<AudioSource>();
        // Six pooled sources; each new sound takes the first free one, in order.
        Assert.Equal(6, pool.Length);
        s.sfx.PlaySound(Sounds.click);
        s.sfx.PlaySound(Sounds.increase);
        Assert.Equal(new[] { "click", "increase" }, pool.Take(2).Select(a => a.isPlaying ? a.clip.name : ""));
        Assert.Equal("Sfx", pool[0].outputAudioMixerGroup.name);
        AudioSource music = s.music.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("factory", music.clip.name);
        Assert.Equal("Music", music.outputAudioMixerGroup.name);
        // SetVolume writes the mixer's "Sfx" value, and the music's volume reads back what was
        // set.
        s.sfx.SetVolume(-5f);
        float volume;
        s.mixer.GetFloat("Sfx", out volume);
        Assert.Equal(-5f, volume);
        s.music.SetVolume(-3f);
        Assert.Equal(-3f, s.music.GetVolume);
    }

    [Fact]
    public void DebugAndTestSettingsAreReadFromTheScene()
    {
        // Both settings are serialized fields set as a scene file would set them, and the managers
        // read them live through their instances.
        WordFactoryScene.Set(s.debug, "logWarningsWithSound", true);
        Assert.True(ManagerDebug.Instance.LogWarningsWithSound);
        Assert.False(ManagerTest.Instance.IsThisTestModeActive(default(TestModes)));
        WordFactoryScene.Set(s.test, "testModes", new[] { default(TestModes) });
        Assert.True(ManagerTest.Instance.IsThisTestModeActive(default(TestModes)));
    }

    [Fact]
    public void TheReadmeSessionSellsTheWordItBuilds()
    {
        string dir = AppContext.BaseDirectory;
        // Walks up from the test output directory until it finds README.md.
        while (!File.Exists(Path.Combine(dir, "README.md")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        string[] readme = File.ReadAllLines(Path.Combine(dir, "README.md"));
        // The session is the lines between the heredoc opener and "EOF"; only the dumps of the
        // Money label are kept from their output.
        int start = Array.IndexOf(readme, "dotnet run --project example <<'EOF'") + 1;
        string[] money = readme.Skip(start).TakeWhile(l => l != "EOF").SelectMany(l => Program.Execute(l))
            .Where(l => l.StartsWith("Canvas/Money")).ToArray();
        Assert.True(Logged("built word   add"));
        // The label reads 1,100 at the first dump, then 409, then 448, after the "add" word is
        // built and sold.
        Assert.Equal(new[] { "Canvas/Money (0, 0, 0) \"1,100\"", "Canvas/Money (0, 0, 0) \"409\"", "Canvas/Money (0, 0, 0) \"448\"" }, money);
    }

    // Faults the jobs rest on.

    [Fact]
    public void ASecondManagerOrPlayerRemovesItselfWithAWarning()
    {
        Type[] singletons = { typeof(ManagerGame), typeof(ManagerUi), typeof(ManagerSfx), typeof(ManagerMusic), typeof(ManagerCoroutine),
            typeof(ManagerDebug), typeof(ManagerTest), typeof(WordCollectionManager), typeof(Player) };
        foreach (Type type in singletons)
        {
            // Adding any of these singletons a second time destroys the new copy at once and logs
            // exactly one more duplicate warning.
            int warnings = Host.Logs.Count(l => l.StartsWith("Warning: Destroying duplicate instance"));
            Component copy = new GameObject("Copy").AddComponent(type);
            Assert.False(copy, type.Name);
            Assert.Equal(warnings + 1, Host.Logs.Count(l => l.StartsWith("Warning: Destroying duplicate instance")));
        }
        // The scene's originals are still the instances after every copy has been refused.
        Assert.Same(s.player, Player.Instance);
        Assert.Same(s.words, WordCollectionManager.Instance);
        Assert.Same(s.game, ManagerGame.Instance);
        // Two that load with the scene: the first stays, the second removes itself.
        Host.Reset();
        foreach (Type type in singletons)
        {
            var scene = new GameObject("Scene");
            scene.SetActive(false);
            new GameObject("First").transform.SetParent(scene.transform);
            new GameObject("Second").transform.SetParent(scene.transform);
            Component first = scene.transform.GetChild(0).gameObject.AddComponent(type);
            Component second = scene.transform.GetChild(1).gameObject.AddComponent(type);
            scene.SetActive(true);
            Assert.True(first, type.Name);
            Assert.False(second, type.Name);
        }
    }

    [Fact]
    public void BuildingIsRefusedWhenTooDearOverAMachineOrOffTheFloor()
    {
        // Too dear to choose: the buy button flashes red and the invalid sound plays.
        s.game.AddMoney(-1000);
        Do("press Combiner", "wait 0.25");
        Assert.Equal(Player.ClickActionTypes.Nothing, s.player.GetClickActionType);
        Assert.Equal(Color.red, s.ui.GetRectTransform("BuildContent").GetChild(2).GetComponent<Image>().color);
        Assert.True(Playing("invalid"));
        s.game.AddMoney(1000);
        Spawn(s.generator, 2f, 3f);
        // A combiner's cells would cover the generator: red, and the click is refused.
        Do("press Combiner", "floor 3 3", "wait 0.05");
        Assert.Equal(Color.red, HighlightColour);
        Do("click");
        Assert.Equal("1,100", Money);
        // On the machine itself (not the floor), and short of money at the click: refused too.
        Do("press Generator", "at 2 0.9 3");
        // Pointing at the machine rather than the floor hides the highlight at y -10.
        Assert.Equal(-10f, s.highlight.position.y);
        Do("click", "floor -3 3");
        Assert.Equal(Color.green, HighlightColour);
        // Money drops from 1,100 to 50 after the highlight turned green, so the generator click is
        // still refused and dynamic keeps only the first generator.
        s.game.AddMoney(-1050);
        Do("click");
        Assert.Equal("50", Money);
        Assert.Single(s.dynamic.Cast<Transform>());
    }

    [Fact]
    public void AFullCombinerStoreEmptiesOnTheNextLetter()
    {
        Spawn(s.combiner, 0f, 0f);
        // Twenty-seven z letters: the log shows the store holding 25 z's at one point, and its
        // last entry holds a single z.
        for (int i = 0; i < 27; i++)
        {
            Drop('z', new Vector3(0f, 0.75f, 0f));
            Host.Step();
        }
        // The Replace turns the 25 z's into "z,z,...z,", matching the store log's format.
        Assert.Contains("Log: stored letters   [" + new string('z', 25).Replace("z", "z,") + "]", Host.Logs);
        Assert.Equal("Log: stored letters   [z,]", Host.Logs.Last(l => l.Contains("stored letters")));
    }

    [Fact]
    public void SoundsCutTheOldestWhenAllPlayStopWhenOffAndDuckTheMusicUntilTheLast()
    {
        AudioSource[] pool = s.sfx.GetComponentsInChildren<AudioSource>();
        // Seven sounds for six sources: "invalid" replaces the first click in source 0, while
        // "debug" stays in source 1.
        foreach (Sounds sound in new[] { Sounds.click, Sounds.debug, Sounds.click, Sounds.click, Sounds.click, Sounds.click, Sounds.invalid })
        {
            s.sfx.PlaySound(sound);
        }
        Assert.Equal("invalid", pool[0].clip.name);
        Assert.Equal("debug", pool[1].clip.name);
        Host.Run(0.5f);
        // While effects are off, PlaySound starts nothing in the pool.
        s.sfx.Toggle(false);
        s.sfx.PlaySound(Sounds.increase);
        Assert.DoesNotContain(pool, a => a.isPlaying);
        s.sfx.Toggle(true);
        // Passing true ducks the music; the second ducking click 0.2 s later keeps it near -10 for
        // a further 0.25 s, and 1.3 s after that it is back at 0.
        s.sfx.PlaySound(Sounds.click, true);
        Host.Run(0.2f);
        s.sfx.PlaySound(Sounds.click, true);
        Host.Run(0.25f);
        Assert.InRange(s.music.GetVolume, -10.01f, -9.5f);
        Host.Run(1.3f);
        Assert.Equal(0f, s.music.GetVolume, 2);
    }
}
