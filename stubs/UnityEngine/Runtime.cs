// A stand-in for the engine's runtime services (UnityEngine): time, screen, application, input, log,
// random numbers, PlayerPrefs and Resources, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor,
        IPhonePlayer,
        Android
    }

    public enum TouchPhase
    {
        Began,
        Stationary,
        Ended
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return Player.delta; }
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }

        public static bool isEditor
        {
            get { return false; }
        }

        public static void LoadLevel(int index)
        {
            Player.pendingLoad = () => Player.LoadLevel(index);
        }

        public static void LoadLevelAdditive(string name)
        {
            Player.pendingLoad = () => Player.scenes[name]();
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    // One pointer in GUI coordinates; the host presses, releases and keys, each for the next frame.
    public static class Input
    {
        public static int touchCount
        {
            get { return Player.down || Player.released ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            TouchPhase phase = Player.pressed ? TouchPhase.Began : Player.released ? TouchPhase.Ended : TouchPhase.Stationary;
            return new Touch { phase = phase };
        }

        public static bool GetMouseButtonDown(int button)
        {
            return Player.pressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return Player.released;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Player.key == key;
        }
    }

    // Logs go to standard error, so that standard output stays the screen, the sound and the plugin.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void Log(object message, Object context)
        {
            Console.Error.WriteLine(message);
        }
    }

    // One generator from a fixed seed, so that a run repeats.
    public static class Random
    {
        private static System.Random generator = new System.Random(0);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class Font : Object
    {
    }

    // Reads the Resources folder that the build copies beside the program.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string text in new[] { file + ".xml", file + ".txt" })
            {
                if (File.Exists(text))
                    return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(text) };
            }
            if (File.Exists(file + ".png"))
                return new Texture(Path.GetFileName(path));
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
