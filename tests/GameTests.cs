/*
 * Tests that drive the game through typed commands and then check the results in scene objects,
 * PlayerPrefs and console output. Output captures what a step writes to the console, Type passes
 * each command line to Program.Run, and Play loads a scene first and then types. Objects are found
 * by name in the engine's static state, which carries over from one test to the next. So each test
 * sets the PlayerPrefs keys it relies on before loading its scene.
 */
using System;
using System.IO;
using System.Linq;
using BigGustave;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game does, played through the example's scenes and typed commands.</summary>
public class GameTests
{
    /// <summary>
    /// A static constructor runs once, before the class is first used, so the scenes are registered
    /// before any Engine.Load.
    /// </summary>
    static GameTests() => Scenes.Register();

    /// <summary>
    /// Each call replaces Console.Out with a fresh writer and does not restore it, so the result
    /// holds only what act wrote.
    /// </summary>
    static string Output(Action act)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        act();
        return output.ToString();
    }

    static string Type(params string[] lines) => Output(() => Array.ForEach(lines, Program.Run));

    /// <summary>
    /// Engine.Load runs outside Output, so anything the load itself prints is not in the returned
    /// string.
    /// </summary>
    static string Play(int scene, params string[] lines)
    {
        Engine.Load(scene);
        return Type(lines);
    }

    static string Draw() => Output(Engine.Draw);

    static GameObject Find(string name) => Engine.Find(name);

    static T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>
    /// The pattern matches every file whose name starts with Screenshot__ in the game's data
    /// folder.
    /// </summary>
    static string[] Screenshots() => Directory.GetFiles(Application.persistentDataPath, "Screenshot__*");

    [Fact]
    public void MenuButtonsLoadTheGameOrOpenTheirPages()
    {
        string output = Play(0, "click Rate", "click MoreFun");
        Assert.Contains("opens http://play.google.com/store/apps/details?id=com.examplegames.amazingbird", output);
        Assert.Contains("opens https://play.google.com/store/search?q=example%20games", output);
        // Rate and MoreFun only open pages; Play is the one button here that loads a scene.
        Assert.DoesNotContain("loads scene", output);
        Assert.Contains("loads scene 2", Type("click Play"));
    }

    [Fact]
    public void MusicToggleFollowsTheParityOfCount1()
    {
        // Packs the texture name, the stored flag, the playing state and count1 into one string so
        // that each step checks all four at once.
        string Music() => $"{Get<GUITexture>("Music").texture.name} {PlayerPrefs.GetInt("music")} {Get<AudioSource>("Music").isPlaying} {PlayerPrefs.GetInt("count1")}";
        PlayerPrefs.DeleteAll();
        Play(0, "show");
        Assert.Equal("music off 0 False 0", Music());
        Assert.Contains("Music plays menu music", Type("click Music"));
        Assert.Equal("music on 1 True 1", Music());
        Type("click Music");
        Assert.Equal("music off 0 False 2", Music());
        // Reloading with count1 at 3 shows that the toggle is rebuilt from the odd count on load,
        // not from the stored music flag.
        PlayerPrefs.SetInt("count1", 3);
        Play(0, "show");
        Assert.Equal("music on 1 True 3", Music());
    }

    [Fact]
    public void SoundToggleFollowsTheParityOfCount()
    {
        // Same check as for music, but without an AudioSource.
        string Sound() => $"{Get<GUITexture>("Sound").texture.name} {PlayerPrefs.GetInt("sound")} {PlayerPrefs.GetInt("count")}";
        PlayerPrefs.DeleteAll();
        Play(0, "show");
        Assert.Equal("sound off 0 0", Sound());
        Type("click Sound");
        Assert.Equal("sound on 1 1", Sound());
        Type("click Sound");
        Assert.Equal("sound off 0 2", Sound());
        PlayerPrefs.SetInt("count", 5);
        Play(0, "show");
        Assert.Equal("sound on 1 5", Sound());
    }

    [Fact]
    public void CameraKeepsNineBySixteen()
    {
        Play(0, "show");
        // 9f / 16 is 0.5625 exactly, so exact equality holds.
        Assert.Equal(9f / 16, Get<Camera>("Camera").aspect);
    }

    [Fact]
    public void LevelSelectionStoresMarksAndPreviewsTheShape()
    {
        // Lists the textures of the three level buttons in a fixed order; the chosen one shows
        // touched.
        string Buttons() => string.Join(" ", new[] { "CircleGame", "Square", "Square1" }.Select(n => Get<GUITexture>(n).texture.name));
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("music", 0);
        Play(1);
        // Level was set to 3 before the load, yet it reads 1 afterwards, with CircleGame marked.
        Assert.Equal((1, "touched Square Square1"), (PlayerPrefs.GetInt("Level"), Buttons()));
        // Each row gives the button to click, the Level it should store, the button marks and the
        // name of the preview sprite.
        foreach (var (button, level, marks, sprite) in new[]
        {
            ("Square", 2, "CircleGame touched Square1", "square"),
            ("Square1", 3, "CircleGame Square touched", "square1"),
            ("CircleGame", 1, "touched Square Square1", "circle"),
        })
        {
            Type("click " + button);
            Assert.Equal((level, marks, sprite), (PlayerPrefs.GetInt("Level"), Buttons(), Get<SpriteRenderer>("Preview").sprite.name));
        }
        Assert.False(Get<AudioSource>("Back").isPlaying);
        Assert.Contains("loads scene 0", Type("press Escape"));
        PlayerPrefs.SetInt("music", 1);
        Play(1, "show");
        Assert.True(Get<AudioSource>("Back").isPlaying);
    }

    [Fact]
    public void ShapesShowOnlyTheChosenLevelAndTurn()
    {
        string[] shapes = { "Circle", "Square", "Square1" };
        for (int level = 1; level <= 3; level++)
        {
            PlayerPrefs.SetInt("Level", level);
            Play(2, "show");
            // Only the shape at index level - 1 is active, e.g. level 2 leaves only Square.
            Assert.Equal(new[] { shapes[level - 1] }, shapes.Where(n => Find(n).activeSelf));
            float turned = Find("Shapes").transform.eulerAngles.z;
            Engine.Frame();
            // One frame lowers the z angle, so the shapes turn in the negative direction.
            Assert.True(Find("Shapes").transform.eulerAngles.z < turned);
        }
    }

    [Fact]
    public void BirdHoversUntilAKeyThenFallsToTheGameOverScreen()
    {
        PlayerPrefs.SetInt("sound", 1);
        // After 0.25 s the bird is kinematic and the hint is still hidden; by 0.75 s the hint
        // shows and y is still 0.
        Play(2, "wait 0.25");
        var bird = Find("Bird");
        Assert.True(bird.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(Find("Hint").activeSelf);
        Type("wait 0.5");
        Assert.True(Find("Hint").activeSelf);
        Assert.Equal(0, bird.transform.position.y);
        // Needs sound at 1 to print the jump; 0.2 s after the key the bird is above 0.5.
        Assert.Contains("Bird plays jump", Type("press Space", "wait 0.2"));
        Assert.True(bird.transform.position.y > 0.5);
        // After the first key the hint stays hidden for 60 frames.
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            Assert.False(Find("Hint").activeSelf);
        }
        // Three more seconds without a key drops the bird below -5.5 and loads scene 3.
        Assert.Contains("loads scene 3", Type("wait 3"));
        Assert.True(bird.transform.position.y < -5.5);
        PlayerPrefs.SetInt("sound", 0);
        Assert.DoesNotContain("plays", Play(2, "press Space"));
    }

    [Fact]
    public void HitOnAShapeEndsTheFlightAndSpinsLater()
    {
        PlayerPrefs.SetInt("sound", 1);
        // A hit on Roof does not end the flight: the second Space still lifts the velocity above
        // 8, Ground stays on and the bird stays solid.
        Play(2, "press Space", "hit Bird Roof", "press Space");
        var bird = Find("Bird");
        var body = bird.GetComponent<Rigidbody2D>();
        Assert.True(body.velocity.y > 8);
        Assert.True(Get<Collider2D>("Ground").enabled);
        Assert.False(bird.GetComponent<Collider2D>().isTrigger);
        // A hit on Circle turns Ground off and makes the bird a trigger, so it can fall through.
        Assert.Contains("Bird plays hit", Type("hit Bird Circle"));
        Assert.False(Get<Collider2D>("Ground").enabled);
        Assert.True(bird.GetComponent<Collider2D>().isTrigger);
        float speed = body.velocity.y;
        // After that hit, Space neither plays a sound nor raises the velocity.
        Assert.DoesNotContain("plays", Type("press Space"));
        Assert.True(body.velocity.y < speed);
        Assert.Equal(0, bird.transform.eulerAngles.z);
        // The spin starts late: z is 0 just after the hit and below 0 after 0.35 s.
        Type("wait 0.35");
        Assert.True(bird.transform.eulerAngles.z < 0);
    }

    [Fact]
    public void VisibleFoodScoresAndHopsToItsPartner()
    {
        PlayerPrefs.SetInt("Highscore", 1);
        Play(2, "touch Food Bird");
        Assert.Equal((1, null, "food"), (Get<Foodplacer>("Food").score, Get<SpriteRenderer>("Food").sprite, Get<SpriteRenderer>("Food1").sprite.name));
        // The score is shown with two digits; Highscore 1 is not beaten by a score of 1.
        Assert.Equal(("01", 1, 1), (Get<Text>("ScoreText").text, PlayerPrefs.GetInt("Current"), PlayerPrefs.GetInt("Highscore")));
        Type("touch Food Bird");
        // A second touch on the same Food, whose sprite is now null, leaves the score at 01.
        Assert.Equal("01", Get<Text>("ScoreText").text);
        Type("touch Food1 Bird");
        // Food1 raises the score to 2 and Highscore follows it; Food gets its sprite back.
        Assert.Equal(("02", 2, 2), (Get<Text>("ScoreText").text, PlayerPrefs.GetInt("Current"), PlayerPrefs.GetInt("Highscore")));
        Assert.NotNull(Get<SpriteRenderer>("Food").sprite);
    }

    [Fact]
    public void BoardShowsTheBackgroundsNumber()
    {
        for (int i = 0; i < 20; i++)
        {
            Play(2, "show");
            int number = Get<Background>("Background").number;
            // The load runs 20 times, and each time number must lie in 0 to 3, with both sprites
            // named after it, e.g. 2 gives background2 and board2.
            Assert.InRange(number, 0, 3);
            Assert.Equal(("background" + number, "board" + number), (Get<SpriteRenderer>("Background").sprite.name, Get<SpriteRenderer>("Board").sprite.name));
        }
    }

    [Fact]
    public void TriggerPrintsItsMarker() => Assert.Contains("nmhv", Play(2, "touch Trigger Bird"));

    [Fact]
    public void GameOverScreenShowsTheScoresAndBlinks()
    {
        PlayerPrefs.SetInt("Current", 7);
        PlayerPrefs.SetInt("Highscore", 12);
        Play(3, "wait 0.3");
        // Current 7 shows as 07; the GameOver object is hidden at 0.3 s, shown at 0.95 s and
        // hidden again at 1.6 s.
        Assert.Equal(("07", "12"), (Get<Text>("Current").text, Get<Text>("Best").text));
        Assert.False(Find("GameOver").activeSelf);
        Type("wait 0.65");
        Assert.True(Find("GameOver").activeSelf);
        Type("wait 0.65");
        Assert.False(Find("GameOver").activeSelf);
        Assert.Contains("loads scene 2", Type("click Replay"));
        Assert.Contains("loads scene 1", Type("press Escape"));
    }

    [Fact]
    public void MedalsChangeAtEveryTenPoints()
    {
        // Each pair is a score and the medal it should show: 19 still gives medal1 and 20 gives
        // medal2.
        foreach (var (score, medal) in new[] { (9, 0), (10, 1), (19, 1), (20, 2), (29, 2), (30, 3) })
        {
            PlayerPrefs.SetInt("Current", score);
            Play(3, "show");
            Assert.Equal("medal" + medal, Get<SpriteRenderer>("Medal").sprite.name);
        }
    }

    [Fact]
    public void CaptureWritesTheScreenAndPreviewsIt()
    {
        // Removes old screenshots so that Assert.Single sees only the file written by this
        // capture.
        Array.ForEach(Screenshots(), File.Delete);
        Play(3, "call Share OnCapture");
        var png = Png.Open(File.ReadAllBytes(Assert.Single(Screenshots())));
        Assert.Equal((1280, 800), (png.Width, png.Height));
        // Nothing is drawn straight after the capture; the preview appears only once 0.25 s have
        // passed.
        Assert.Equal("", Draw());
        Type("wait 0.25");
        Assert.Equal("draws 1280x800 at (233.33, 100, 813.33, 433.33)", Draw().Trim());
        Type("call Share OnClose");
        Assert.Equal("", Draw());
    }

    [Fact]
    public void ShareWritesTheScreenAndStartsOneIntent()
    {
        Array.ForEach(Screenshots(), File.Delete);
        // Sharing before any capture still prints an intent that names Screenshot.png.
        Assert.Contains("Screenshot.png)).setType(image/png)", Play(3, "call Share OnShare"));
        Play(3, "call Share OnCapture", "wait 0.25");
        string file = Assert.Single(Screenshots());
        File.Delete(file);
        var share = Find("Share");
        string output = Output(() =>
        {
            // The screenshot was deleted, and two OnShare posts land in the same frame: the file
            // is written again and only one startActivity line is printed.
            Engine.Post(share, "OnShare");
            Engine.Post(share, "OnShare");
            Engine.Frame();
        });
        Assert.True(File.Exists(file));
        string intent = Assert.Single(output.Split('\n', StringSplitOptions.RemoveEmptyEntries), l => l.Contains("startActivity"));
        Assert.Contains($"setAction(android.content.Intent.ACTION_SEND).putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://{file})).setType(image/png)", intent);
        // The preview is still drawn after sharing; OnFacebook starts an activity and clears it.
        Assert.NotEqual("", Draw());
        Assert.Contains("startActivity", Type("call Share OnFacebook"));
        Assert.Equal("", Draw());
    }
}
