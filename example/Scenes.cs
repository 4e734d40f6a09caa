/*
 * Builds each of the game's scenes as GameObjects with their components and fields set in code.
 * Register maps build indices 0 to 3 to the builder methods, and Engine.Load runs the chosen one
 * after clearing the previous scene and before sending Awake. Components that must refer to each
 * other are wired here before the builder returns, so every cross-reference is already in place
 * when Awake runs. T, S and A create fresh named placeholder assets on every call, so two uses of
 * the same name are separate objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes by build index, made of the scripts in src/ with the fields set as the
/// inspector would. Art and sound are blank placeholders that carry a name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Index 0 is the scene that Main loads first.
        Engine.Scenes[0] = Menu;
        Engine.Scenes[1] = Levels;
        Engine.Scenes[2] = Round;
        Engine.Scenes[3] = End;
    }

    static void Menu()
    {
        new GameObject("Play", new playbutton { play = true });
        new GameObject("Rate", new playbutton { rate = true });
        new GameObject("MoreFun", new playbutton { morefun = true });
        new GameObject("Music", new GUITexture { texture = T("music on") }, new AudioSource(),
            new Music { Off = T("music off"), clip = A("menu music") });
        new GameObject("Sound", new GUITexture { texture = T("sound on") }, new SoundSwitch { Off = T("sound off") });
        new GameObject("Camera", new Camera(), new Handler { x = 9, y = 16 });
    }

    static void Levels()
    {
        string[] names = { "CircleGame", "Square", "Square1" };
        // defaults[i] is a texture named after button i.
        var defaults = names.Select(T).ToArray();
        var buttons = new GameObject[3];
        // All three buttons share one array that the loop fills in as it goes, so the array is
        // complete only after the loop ends. Each button's Default holds the other two textures.
        // For example, button 1 gets CircleGame and Square1.
        for (int i = 0; i < 3; i++)
            buttons[i] = new GameObject(names[i], new GUITexture { texture = defaults[i] }, new LevelSelectionButtons
            {
                Touched = T("touched"), objects = buttons, Default = defaults.Where((d, j) => j != i).ToArray()
            });
        new GameObject("Preview", new SpriteRenderer(),
            new CircleMenu { speed = 1, Circle = S("circle"), Square = S("square"), Square1 = S("square1") });
        new GameObject("Play", new playbutton { play = true });
        new GameObject("Back", new AudioSource(), new Back { clip = A("menu music") });
    }

    static void Round()
    {
        new GameObject("Bird", new Rigidbody2D(), new Collider2D(), new Animator(), new AudioSource(), new BirdJump
        {
            UpForce = 300, AnimSpeed = 6, UpAnim = 150, time = 0.3f, BlinkTime = 0.5f, clip = A("jump"), clip2 = A("hit"),
            child = new GameObject("Hint", new SpriteRenderer { sprite = S("tap") }),
            lowerSprite = new GameObject("Ground", new Collider2D())
        });
        new GameObject("Roof", new Collider2D());
        // Only food1 starts with select set.
        Foodplacer food = new Foodplacer { clip = A("bite") }, food1 = new Foodplacer { clip = A("bite"), select = true };
        (food.placer, food1.placer) = (food1, food);
        new GameObject("Food", new SpriteRenderer { sprite = S("food") }, new Collider2D { isTrigger = true }, new AudioSource(), food);
        new GameObject("Food1", new SpriteRenderer { sprite = S("food") }, new Collider2D { isTrigger = true }, new AudioSource(), food1);
        Text text;
        // Assigning inside the argument list makes the object's Text component and
        // ScoreUpdater.text the same instance.
        new GameObject("ScoreText", text = new Text(), new ScoreUpdater { food = food, food1 = food1, text = text });
        Background background;
        // Keeping background lets Score's back refer to this same Background.
        new GameObject("Background", new SpriteRenderer(), background = new Background { sprites = Four("background") });
        new GameObject("Board", new SpriteRenderer(), new Score { sprites = Four("board"), back = background });
        new GameObject("Shapes", new Squares
        {
            speed = 2,
            Circle = new GameObject("Circle", new Collider2D()),
            Square = new GameObject("Square", new Collider2D()),
            Square1 = new GameObject("Square1", new Collider2D())
        });
        new GameObject("Trigger", new Collider2D { isTrigger = true }, new trigger());
        new GameObject("Escape", new Awien());
    }

    static void End()
    {
        // The same Text goes into CurrentScore.txt and onto the Current object. CurrentScore is
        // built first so that Medals can hold it.
        Text text = new Text();
        var current = new CurrentScore { txt = text };
        // Unity starts a scene's objects in no set order: the medal may start before the score.
        new GameObject("Medal", new SpriteRenderer(), new Medals { sprites = Four("medal"), score = current });
        new GameObject("Current", text, current);
        // text is reused for a new Text, so Best does not share Current's text.
        new GameObject("Best", text = new Text(), new Highscore { txt = text });
        new GameObject("GameOver", new SpriteRenderer { sprite = S("game over") }, new GameOver());
        new GameObject("Replay", new Replay());
        new GameObject("Share", new ShareButton());
        new GameObject("Back", new AudioSource(), new Back { clip = A("menu music") });
    }

    static Texture T(string name) => new Texture { name = name };
    static Sprite S(string name) => new Sprite { name = name };
    static AudioClip A(string name) => new AudioClip { name = name };
    /// <summary>
    /// Creates four sprites with suffixes 0 to 3. For example, Four("board") gives board0, board1,
    /// board2 and board3.
    /// </summary>
    static Sprite[] Four(string name) => Enumerable.Range(0, 4).Select(i => S(name + i)).ToArray();
}
