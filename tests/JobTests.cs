/*
 * Tests each level by building it with the example's Levels builders and stepping the stub engine
 * with Host.Frame. Clicks, typed text and trigger entries are set on static engine state just
 * before a frame, which consumes them, so each input helper also runs one frame. LevelTest's
 * constructor resets the static game state and stored preferences, and every test calls Load
 * before touching the scene.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads its level through the example's builders and drives it with the frame loop.
public abstract class LevelTest
{
    const float frame = 1f / 60f;

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every one; DeleteAll
    /// also removes the preferences file, so the high-score table starts from its defaults.
    /// </summary>
    protected LevelTest()
    {
        PlatformCharacterController.lives = 3;
        PlatformCharacterController.highScore = 0f;
        PlayerPrefs.DeleteAll();
        Levels.Register();
    }

    // The level is built at the end of the first frame, which ends the last test's level; the
    // second runs its Awake and Start, from a fixed seed.
    protected static void Load(string level, int seed = 1)
    {
        Application.LoadLevel(level);
        Host.Frame(frame);
        // Seeding after the first frame keeps random draws that the old level's scripts make
        // during that frame from shifting the new level's sequence.
        Random.seed = seed;
        Host.Frame(frame);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Host.Frame(frame);
    }

    protected static GameObject Find(string name)
    {
        return Host.objects.Find(o => o.name == name);
    }

    /// <summary>
    /// GUI.Button reads the click during this frame's OnGUI, and Frame clears it at the end, so one
    /// call is one click.
    /// </summary>
    protected static void Click(float x, float y)
    {
        Host.click = new Vector3(x, y, 0f);
        Host.Frame(frame);
    }

    protected static void Type(string text)
    {
        Input.inputString = text;
        Host.Frame(frame);
    }

    protected static void Enter(string name)
    {
        Find("Destroyer").SendMessage("OnTriggerEnter2D", Find(name).GetComponent<Collider2D>());
        Host.Frame(frame);
    }
}

public class MenuTests : LevelTest
{
    // Controls, Play and Credits, from MenuGUI's layout on a 1920 x 1080 screen.
    const float controls = 900f, play = 1200f, credits = 1500f, row = 800f;

    [Fact]
    public void ButtonsToggleOnePanelAtATime()
    {
        Load("Menu");
        Assert.False(Find("Instructions").renderer.enabled);
        Assert.False(Find("Credits").renderer.enabled);
        Click(controls, row);
        Assert.True(Find("Instructions").renderer.enabled);
        Click(credits, row);
        Assert.True(Find("Credits").renderer.enabled);
        Assert.False(Find("Instructions").renderer.enabled);
        Click(credits, row);
        Assert.False(Find("Credits").renderer.enabled);
    }

    [Fact]
    public void PlayLoadsMain()
    {
        Load("Menu");
        Click(play, row);
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void ClickOutsideTheButtonsDoesNothing()
    {
        Load("Menu");
        Click(100f, 100f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.False(Find("Instructions").renderer.enabled);
        Assert.False(Find("Credits").renderer.enabled);
    }
}

public class MainTests : LevelTest
{
    [Fact]
    public void SpawnerSpawnsAtStartThenAfterEachDelay()
    {
        Load("Main");
        Assert.Single(Host.objects.FindAll(o => o.name == "Platform(Clone)"));
        Assert.Equal(7f, Find("Platform(Clone)").transform.position.y);
        // The first platform appears during Load; after 54 more frames, 0.9 s, there is still one,
        // and by 126, 2.1 s, a second.
        Run(54);
        Assert.Single(Host.objects.FindAll(o => o.name == "Platform(Clone)"));
        Run(72);
        Assert.Equal(2, Host.objects.FindAll(o => o.name == "Platform(Clone)").Count);
    }

    [Fact]
    public void ActivePlatformTurnsNinetyDegreesAndWraps()
    {
        // With this seed the first platform is active and its first turn is to the left.
        Load("Main", 3);
        PlatformRotate platform = Find("Platform(Clone)").GetComponent<PlatformRotate>();
        Assert.Contains(platform.transform.eulerAngles.z, new[] { 0f, 90f, 180f, 270f });
        // Starting at 270 makes a left turn pass 360, so the loop below sees the wrap.
        platform.currentAngle = 270f;
        Run(60);
        Assert.True(platform.rotateLeft);
        Assert.True(platform.audio.isPlaying);
        Assert.InRange(platform.currentAngle, 270.5f, 359f);
        for (int i = 0; i < 1000 && platform.rotateLeft; i++) Run(1);
        Assert.Equal(360f, platform.transform.eulerAngles.z);
        Assert.Equal(0f, platform.currentAngle);
    }

    [Fact]
    public void PlayerLosesALifeAndRaisesTheHighScore()
    {
        Load("Main");
        Run(60);
        // Load's frame and these 60 give a score near 61/60 s; Enter sends the message before its
        // frame, so this value is the one compared.
        float score = Find("Player").GetComponent<PlatformCharacterController>().score;
        Enter("Player");
        Assert.Equal(2, PlatformCharacterController.lives);
        Assert.Equal(score, PlatformCharacterController.highScore);
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal(0f, Find("Player").GetComponent<PlatformCharacterController>().score);
    }

    [Fact]
    public void LastLifeFloorsTheHighScoreAndLoadsTheTable()
    {
        PlatformCharacterController.lives = 1;
        Load("Main");
        // With Load's one Update, the score is about 91/60 ≈ 1.52 s when the Destroyer is entered,
        // and the expected high score is that value floored to 1.
        Run(90);
        Enter("Player");
        Assert.Equal("High Score", Application.loadedLevelName);
        Assert.Equal(1f, PlatformCharacterController.highScore);
    }

    [Fact]
    public void DestroyerRecyclesKeepsOrDestroys()
    {
        Load("Main");
        Enter("BackgroundSky");
        Assert.Equal(32.4f, Find("BackgroundSky").transform.position.y);
        Enter("DoNotDestroy");
        Assert.True(Find("DoNotDestroy").GetComponent<Collider2D>().isTrigger);
        Enter("Platform(Clone)");
        Assert.Null(Find("Platform(Clone)"));
    }

    [Fact]
    public void ScoreCountsTheSecondsSurvived()
    {
        Load("Main");
        Run(120);
        // Load's frame adds one more Update, about 121/60 ≈ 2.02 s, which rounds to 2.0 at one
        // decimal.
        Assert.Equal(2f, Find("Player").GetComponent<PlatformCharacterController>().score, 1);
    }

    [Fact]
    public void TrackerFollowsAndShowsHalfAScreenUp()
    {
        Load("Main");
        // y 5 is the top of the main camera's view: viewport y 1 gives 0 + 0.5 × 2 × 5 = 5 for the
        // camera at the origin with orthographicSize 5.
        Find("Player").transform.position = new Vector3(3f, 4.9f, 0f);
        Run(1);
        Assert.Equal(3f, Find("Tracker").transform.position.x);
        Assert.False(Find("Tracker").renderer.enabled);
        Find("Player").transform.position = new Vector3(3f, 5f, 0f);
        Run(1);
        Assert.True(Find("Tracker").renderer.enabled);
    }

    [Fact]
    public void HighScoreTextShowsTheHighScore()
    {
        PlatformCharacterController.highScore = 42f;
        Load("Main");
        Assert.Equal("42", Find("High Score Text").GetComponent<GUIText>().text);
    }
}

public class HighScoreTests : LevelTest
{
    // The text of a spot's "Name" or "Score".
    static string Spot(int spot, string part)
    {
        return Find("Spot" + spot + " " + part).GetComponent<GUIText>().text;
    }

    [Fact]
    public void NewHighScoreGoesInAtItsRankAndIsSaved()
    {
        Load("High Score");
        Assert.Equal("Dave", Spot(1, "Name"));
        Assert.Equal("100", Spot(10, "Score"));
        PlatformCharacterController.highScore = 4500f;
        // A second Load rebuilds the table with 4500, which ranks fourth, pushing Sheila down to
        // fifth and John to tenth.
        Load("High Score");
        Assert.Equal("Player", Spot(4, "Name"));
        Assert.Equal("4500", Spot(4, "Score"));
        Assert.Equal("Sheila", Spot(5, "Name"));
        Assert.Equal("John", Spot(10, "Name"));
        PlatformCharacterController.highScore = 0f;
        Load("High Score");
        Assert.Equal("Player", Spot(4, "Name"));
        Assert.Equal(4500, PlayerPrefs.GetInt("Spot4Score"));
    }

    [Fact]
    public void NameEntryTypesDeletesAndEnds()
    {
        PlatformCharacterController.highScore = 150f;
        Load("High Score");
        // 150 ranks tenth, just above the default 100, with the name "Player"; two backspaces
        // leave "Play" and "Ann" follows.
        Type("\b\bAnn");
        Assert.Equal("PlayAnn", Spot(10, "Name"));
        Type("\b\b\b\b\b\b\b\b");
        Assert.Equal("", Spot(10, "Name"));
        // The carriage return ends the entry, so the later "x" is ignored and "Bo" is saved.
        Type("Bo\r");
        Type("x");
        Assert.Equal("Bo", Spot(10, "Name"));
        Assert.Equal("Bo", PlayerPrefs.GetString("Spot10Name"));
    }

    [Fact]
    public void TypingGoesToThisRunsRowNotAnOlderPlayerRow()
    {
        PlatformCharacterController.highScore = 500f;
        Load("High Score");
        PlatformCharacterController.highScore = 4500f;
        Load("High Score");
        // The 500 row from the first load is tenth and still named "Player"; typing edits only the
        // fourth-place row added by this run.
        Type("\bA");
        Assert.Equal("PlayeA", Spot(4, "Name"));
        Assert.Equal("Player", Spot(10, "Name"));
    }

    [Fact]
    public void ASecondGameHasThreeLivesAndEntersOnlyItsOwnScore()
    {
        PlatformCharacterController.lives = 1;
        Load("Main");
        PlatformCharacterController.highScore = 4500f;
        Enter("Player");
        Run(1);
        // The last life's entry opened the High Score table; this second game then survives one
        // Enter and ends only after three.
        Load("Main");
        Enter("Player");
        Assert.Equal("Main", Application.loadedLevelName);
        Enter("Player");
        Enter("Player");
        Run(1);
        // 4500 appears once, with the same ranks as a single entry, so the second game did not
        // enter it again.
        Assert.Equal("Player", Spot(4, "Name"));
        Assert.Equal("Sheila", Spot(5, "Name"));
        Assert.Equal("John", Spot(10, "Name"));
    }

    [Fact]
    public void ScoreBelowTheTableChangesNothingAndStartsNoTyping()
    {
        PlatformCharacterController.highScore = 50f;
        Load("High Score");
        Type("x");
        Assert.Equal("Gloria", Spot(10, "Name"));
        Assert.Equal("100", Spot(10, "Score"));
    }
}
