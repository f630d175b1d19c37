// A stand-in for the engine (UnityEngine), which is not rebuilt: objects, components and behaviours,
// with only the members that the game's scripts call. Player.cs does the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            // The object and its components compare equal to null at once, unlike the engine,
            // where Destroy takes effect after the current Update loop and the object still
            // compares non-null until then.
            Player.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            // Only the named GameObject is flagged: its children stay unflagged and LoadLevel
            // destroys them, unlike the engine, which keeps the whole hierarchy of a kept root.
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            go.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            IEnumerable<GameObject> live = Player.objects.Where(go => go.activeInHierarchy && !go.destroyed).ToList();
            if (type == typeof(GameObject))
                return live.ToArray<Object>();
            return live.SelectMany(go => go.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray<Object>();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)", false);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Child GameObjects are not copied, unlike the engine's Instantiate, which clones the
            // whole hierarchy.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.CloneFor(copy));
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        internal bool keepOnLoad;

        public string tag = "Untagged";
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, false)
        {
        }

        // An asset (a prefab) is never started, updated, drawn or found; Instantiate copies it.
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (!asset)
                Player.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, unlike the engine's SetActive.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            Attach(component);
            return component;
        }

        // Awake runs as the component is added, except on an asset.
        internal void Attach(Component component)
        {
            components.Add(component);
            if (!isAsset)
                Player.Send(component, "Awake");
        }

        public T GetComponent<T>() where T : class
        {
            return components.FirstOrDefault(c => c is T && !c.destroyed) as T;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        // The copy keeps every field value; Instantiate hands it the new GameObject.
        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Resume();
            return coroutine;
        }

        public void Invoke(string methodName, float time)
        {
            Player.timers.Add(new Player.Timed(this, Player.scaledTime + time, null, methodName));
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.started = false;
            return copy;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs to the next yield: null waits for the next frame, WaitForSeconds for scaled time.
        internal void Resume()
        {
            if (!routine.MoveNext())
                return;
            // Any yielded value other than WaitForSeconds, such as a nested Coroutine, waits one
            // frame here, whereas the engine waits for the nested coroutine to finish.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            double due = wait == null ? Player.scaledTime : Player.scaledTime + wait.seconds;
            Player.timers.Add(new Player.Timed(owner, due, this, null));
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A plain world position: moving a parent does not move its children here, unlike the
        /// engine, and a parent's rotation is not combined either.
        /// </summary>
        public Vector3 position;
        public Vector3 localEulerAngles;

        public Quaternion rotation
        {
            get { return new Quaternion(localEulerAngles); }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        // Rotates by the rotation, as the engine does: z, then x, then y.
        public Vector3 TransformDirection(Vector3 direction)
        {
            float rx = localEulerAngles.x * MathF.PI / 180f, ry = localEulerAngles.y * MathF.PI / 180f, rz = localEulerAngles.z * MathF.PI / 180f;
            Vector3 v = new Vector3(direction.x * MathF.Cos(rz) - direction.y * MathF.Sin(rz), direction.x * MathF.Sin(rz) + direction.y * MathF.Cos(rz), direction.z);
            v = new Vector3(v.x, v.y * MathF.Cos(rx) - v.z * MathF.Sin(rx), v.y * MathF.Sin(rx) + v.z * MathF.Cos(rx));
            return new Vector3(v.x * MathF.Cos(ry) + v.z * MathF.Sin(ry), v.y, -v.x * MathF.Sin(ry) + v.z * MathF.Cos(ry));
        }

        public void Translate(Vector3 translation)
        {
            position = position + TransformDirection(translation);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        // Turns +z toward the target.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float yaw = MathF.Atan2(d.x, d.z) * 180f / MathF.PI;
            float pitch = 0f - MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180f / MathF.PI;
            localEulerAngles = new Vector3(pitch, yaw, 0f);
        }
    }
}
