using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: registers the scenes, loads the menu, and turns each typed line into input
/// for at least one frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Reading past the end gives "", so a short line never throws.
        string Word(int i) => i < words.Length ? words[i] : "";
        GameObject a = Engine.Find(Word(1)), b = Engine.Find(Word(2));
        switch (Word(0))
        {
            // TryParse also accepts numbers such as "7", which IsDefined then rejects because
            // KeyCode has only two members.
            case "press" when Enum.TryParse(Word(1), out KeyCode key) && Enum.IsDefined(key):
                Engine.Press(key);
                break;
            case "click" when a != null:
                Engine.Click(a);
                break;
            // Accepted only if the first MonoBehaviour on the object has a public method with that
            // name.
            case "call" when a?.GetComponent<MonoBehaviour>()?.GetType().GetMethod(Word(2)) != null:
                Engine.Post(a, Word(2));
                break;
            // Each side gets the other's collider, so both trigger handlers run in the same frame.
            case "touch" when a != null && b != null:
                Engine.Post(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>());
                Engine.Post(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>());
                break;
            case "hit" when a != null && b != null:
                Engine.Post(a, "OnCollisionEnter2D", new Collision2D(b));
                Engine.Post(b, "OnCollisionEnter2D", new Collision2D(a));
                break;
            // Returns without the extra frame below. For example, "wait 0.5" from time 0 runs
            // exactly 30 frames, and the small epsilon in Engine.Run keeps rounding from adding a
            // 31st.
            case "wait" when double.TryParse(Word(1), out double seconds):
                Engine.Run(seconds);
                return;
            case "show":
                Engine.Frame();
                Show();
                return;
            default:
                Console.WriteLine("no such command, key or object: " + line);
                return;
        }
        // Delivers the queued input in one frame, since Frame clears the keys and the click at its
        // end.
        Engine.Frame();
    }

    static void Show()
    {
        foreach (var o in Engine.Objects.Where(o => o.activeSelf))
        {
            var t = o.transform;
            string seen = $"{o.name} at ({t.position.x:0.##}, {t.position.y:0.##}) turned {t.eulerAngles.z:0.#}";
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer r) seen += ", sprite " + (r.sprite?.name ?? "none");
            if (o.GetComponent<GUITexture>() is GUITexture g) seen += ", texture " + g.texture?.name;
            if (o.GetComponent<Text>() is Text text) seen += $", text \"{text.text}\"";
            if (o.GetComponent<Camera>() is Camera c) seen += $", aspect {c.aspect:0.####}";
            if (o.GetComponent<AudioSource>() is AudioSource s) seen += $", clip {s.clip?.name}" + (s.isPlaying ? " playing" : "");
            Console.WriteLine(seen);
        }
        Engine.Draw();
        // The values are kept in a SortedDictionary, so keys print in sorted order.
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => $"{p.Key}={p.Value}")));
    }
}
