// Stand-in of the Unity engine for running the game's scripts here: the engine's loop (scene loading,
// frames, Invokes, coroutines, physics) and the static services that the scripts call. Nothing is
// rendered or heard: what a player would see or hear is printed to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part: the scenes that a host registers by build index, and a fixed-step frame loop.
    /// </summary>
    public static class Engine
    {
        public const double deltaTime = 1.0 / 60;
        public static readonly Dictionary<int, Action> Scenes = new();
        public static readonly List<GameObject> Objects = new();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new();
        static readonly List<(IEnumerator routine, double due)> routines = new();
        static readonly HashSet<MonoBehaviour> started = new();
        static readonly List<(GameObject target, string method, object arg)> messages = new();
        static int frames;
        static double time;
        internal static int? pending;

        /// <summary>Drops the current scene with its Invokes and coroutines, builds scene index and wakes it.</summary>
        public static void Load(int index)
        {
            Objects.Clear();
            invokes.Clear();
            routines.Clear();
            started.Clear();
            Console.WriteLine("loads scene " + index);
            Scenes[index]();
            foreach (var b in Behaviours(false)) Send(b, "Awake");
        }

        public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

        /// <summary>The key goes down in the next frame.</summary>
        public static void Press(KeyCode key) => Input.down.Add(key);

        /// <summary>The next frame's mouse click on target.</summary>
        public static void Click(GameObject target)
        {
            Input.click = true;
            Post(target, "OnMouseDown");
        }

        /// <summary>A message that reaches target in the next frame, after Start and before Update.</summary>
        public static void Post(GameObject target, string method, object arg = null) => messages.Add((target, method, arg));

        public static void Run(double seconds)
        {
            for (double end = time + seconds - 1e-9; time < end;) Frame();
        }

        public static void Frame()
        {
            foreach (var b in Behaviours(true))
                if (started.Add(b)) Send(b, "Start");
            foreach (var m in messages) m.target.SendMessage(m.method, m.arg);
            messages.Clear();
            foreach (var b in Behaviours(true)) Send(b, "Update");
            foreach (var body in Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()))
            {
                if (body == null || body.isKinematic) continue;
                body.velocity.y -= (float)(9.81 * body.gravityScale * deltaTime);
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * (float)deltaTime, p.y + body.velocity.y * (float)deltaTime, p.z);
            }
            foreach (var i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
                if (invokes.Remove(i)) Send(i.target, i.method);
            foreach (var r in routines.Where(r => r.due <= time).ToList())
                if (routines.Remove(r)) Step(r.routine);
            Input.down.Clear();
            Input.click = false;
            time = ++frames * deltaTime;
            if (pending is int index)
            {
                pending = null;
                Load(index);
            }
        }

        /// <summary>What OnGUI draws now.</summary>
        public static void Draw()
        {
            foreach (var b in Behaviours(true)) Send(b, "OnGUI");
        }

        static List<MonoBehaviour> Behaviours(bool enabledOnly) =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled || !enabledOnly).ToList();

        /// <summary>A message by name, to a private or public method, with or without its argument.</summary>
        internal static void Send(MonoBehaviour target, string method, object arg = null)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, time + delay));

        internal static void CancelInvoke(MonoBehaviour target) => invokes.RemoveAll(i => i.target == target);

        /// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public enum KeyCode { Escape, Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new();
        internal static bool click;
        public static bool anyKeyDown => down.Count > 0 || click;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        public static readonly string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "birdgame")).FullName;
        public static bool isEditor => false;

        /// <summary>Loads at the end of the current frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void OpenURL(string url) => Console.WriteLine("opens " + url);

        /// <summary>The screen, blank since nothing renders, as a PNG.</summary>
        public static void CaptureScreenshot(string filename)
        {
            var shot = new Texture2D(Screen.width, Screen.height);
            shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), shot.EncodeToPNG());
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 800;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

        public static void DrawTexture(Rect position, Texture image)
        {
            Vector3 t = matrix.translation, s = matrix.scale;
            Console.WriteLine($"draws {image.width}x{image.height} at ({position.x * s.x + t.x:0.##}, {position.y * s.y + t.y:0.##}, {position.width * s.x:0.##}, {position.height * s.y:0.##})");
        }
    }
}
