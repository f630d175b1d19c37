// A stand-in for the engine's player (UnityEngine), the host that runs the game's scripts: it registers
// scenes, sets the screen and the platform, steps frames, takes pointer and key input, and reads the
// last frame's screen. It can start afresh, so that each test begins from nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal sealed class Timed
        {
            internal readonly MonoBehaviour owner;
            internal readonly double due;
            internal readonly Coroutine coroutine;
            internal readonly string method;
            internal readonly int frame;

            // Due at the scaled time given, and never in the frame that set it.
            internal Timed(MonoBehaviour owner, double due, Coroutine coroutine, string method)
            {
                this.owner = owner;
                this.due = due;
                this.coroutine = coroutine;
                this.method = method;
                frame = Player.frame;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timed> timers = new List<Timed>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        private static readonly List<Object> destroying = new List<Object>();
        private static readonly List<string> drawn = new List<string>();
        private static readonly List<Action> inputs = new List<Action>();
        internal static Action pendingLoad;
        internal static double scaledTime;
        internal static int frame;
        internal static float frameLength = 1f / 60f;
        internal static float delta;

        internal static bool down, pressed, released;
        internal static Vector2 pressPoint, point;
        internal static KeyCode key;

        // What the speaker and the plugin printed, in order.
        public static readonly List<string> Output = new List<string>();

        public static float FrameLength
        {
            get { return frameLength; }
            set { frameLength = value; }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
                MarkDestroyed(go);
            objects.Clear();
            timers.Clear();
            scenes.Clear();
            levels.Clear();
            destroying.Clear();
            drawn.Clear();
            inputs.Clear();
            Output.Clear();
            PlayerPrefs.values.Clear();
            pendingLoad = null;
            scaledTime = 0;
            frame = 0;
            frameLength = 1f / 60f;
            Time.timeScale = 1f;
            down = pressed = released = false;
            key = KeyCode.None;
            Random.InitState(0);
        }

        public static void Register(int index, string name, Action build)
        {
            levels[index] = build;
            scenes[name] = build;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetPlatform(RuntimePlatform platform)
        {
            Application.platform = platform;
        }

        // An asset, such as a prefab: never started, updated, drawn or found.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        // Destroys every GameObject that DontDestroyOnLoad did not keep, then builds the scene.
        public static void LoadLevel(int index)
        {
            foreach (GameObject go in objects.Where(o => !o.keepOnLoad).ToList())
                Destroy(go);
            EndDestroys();
            levels[index]();
        }

        public static void Press(float x, float y)
        {
            inputs.Add(() => { down = pressed = true; pressPoint = point = new Vector2(x, y); });
        }

        public static void Release()
        {
            inputs.Add(() => { down = false; released = true; });
        }

        public static void PressKey(KeyCode code)
        {
            inputs.Add(() => key = code);
        }

        public static void Wait(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameLength);
            for (int i = 0; i < frames; i++)
                Step();
        }

        public static void Step()
        {
            frame++;
            pressed = released = false;
            key = KeyCode.None;
            if (inputs.Count > 0)
            {
                inputs[0]();
                inputs.RemoveAt(0);
            }
            delta = frameLength * Time.timeScale;
            scaledTime += delta;

            // Start is sent even to a behaviour whose enabled is false, unlike the engine, which
            // waits until it is enabled.
            foreach (MonoBehaviour behaviour in Behaviours<MonoBehaviour>().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // Update here and OnGUI below also go to behaviours whose enabled is false, since
            // Behaviours does not check it, unlike the engine, which sends neither to a disabled
            // MonoBehaviour.
            foreach (MonoBehaviour behaviour in Behaviours<MonoBehaviour>().Where(b => b.started).ToList())
            {
                if (Alive(behaviour))
                    Send(behaviour, "Update");
            }
            RunDue();
            foreach (Animation animation in Behaviours<Animation>().ToList())
                animation.Advance(delta);
            drawn.Clear();
            // OnGUI runs once per frame here, while the engine calls it once for each GUI event,
            // usually more than once a frame for layout and repaint; no LateUpdate is sent either.
            foreach (MonoBehaviour behaviour in Behaviours<MonoBehaviour>().Where(b => b.started).ToList())
            {
                if (Alive(behaviour))
                    Send(behaviour, "OnGUI");
            }
            foreach (GUIText text in Behaviours<GUIText>().Where(t => t.enabled))
                drawn.Add("Text \"" + text.text + "\" size " + text.fontSize);

            EndDestroys();
            if (pendingLoad != null)
            {
                Action load = pendingLoad;
                pendingLoad = null;
                load();
            }
        }

        // The last frame's screen: the GUI calls in order, the GUITexts drawn, then the live objects.
        public static List<string> ReadScreen()
        {
            List<string> lines = new List<string>(drawn);
            foreach (GameObject go in objects.Where(o => !o.destroyed))
            {
                Animation animation = go.GetComponent<Animation>();
                string clip = animation != null && animation.clipName != null ? " playing " + animation.clipName : string.Empty;
                Vector3 angles = go.transform.localEulerAngles;
                string turned = angles.x != 0f || angles.y != 0f || angles.z != 0f ? " turned " + angles : string.Empty;
                lines.Add("Object " + go.name + (go.activeInHierarchy ? " active " : " inactive ") + go.transform.position + turned + clip);
            }
            return lines;
        }

        internal static void Print(string line)
        {
            Output.Add(line);
            Console.Out.WriteLine(line);
        }

        internal static void Draw(string kind, Rect position, string text, GUIStyle style)
        {
            string styleName = style == null || style.name == string.Empty ? string.Empty : " style " + style.name;
            drawn.Add(kind + " " + position + " \"" + text + "\"" + styleName);
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            MarkDestroyed(obj);
            destroying.Add(obj);
        }

        private static void MarkDestroyed(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Component component in go.components)
                    component.destroyed = true;
                foreach (Transform child in go.transform.children.ToList())
                    Destroy(child.gameObject);
            }
        }

        // At the end of the frame the destroyed objects leave the scene, and OnDestroy runs.
        private static void EndDestroys()
        {
            foreach (Object obj in destroying.ToList())
            {
                GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
                foreach (Component component in go.components.Where(c => ReferenceEquals(obj, go) || ReferenceEquals(c, obj)).ToList())
                {
                    if (component is MonoBehaviour)
                        Send(component, "OnDestroy");
                    if (!ReferenceEquals(obj, go))
                        go.components.Remove(component);
                }
                if (ReferenceEquals(obj, go))
                    objects.Remove(go);
            }
            destroying.Clear();
        }

        private static IEnumerable<T> Behaviours<T>() where T : Behaviour
        {
            return objects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).Where(b => !b.destroyed);
        }

        private static bool Alive(Component component)
        {
            return !component.destroyed && component.gameObject.activeInHierarchy;
        }

        // Coroutines and Invokes whose wait is over; those of a destroyed behaviour stop.
        private static void RunDue()
        {
            foreach (Timed timed in timers.Where(t => t.frame < frame && t.due <= scaledTime + 1e-6).ToList())
            {
                timers.Remove(timed);
                // Only a destroyed owner drops its timers: coroutines of a behaviour whose
                // GameObject is inactive still resume, whereas the engine stops them when the
                // GameObject is deactivated.
                if (timed.owner.destroyed)
                    continue;
                if (timed.coroutine != null)
                    Guard(timed.coroutine.Resume);
                else
                    Send(timed.owner, timed.method);
            }
        }

        // Calls one of a behaviour's messages, private ones too; an exception is logged, as the engine does.
        internal static void Send(Component target, string message)
        {
            for (Type type = target.GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    Guard(() => method.Invoke(target, null));
                    return;
                }
            }
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.Error.WriteLine(inner);
            }
        }
    }
}
