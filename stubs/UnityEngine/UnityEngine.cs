// A stand-in for the Unity engine, with no rendering, physics or sound: only the parts of its API
// that the game's scripts and the example call. Engine.RunFrame runs one frame of the one scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Loads the scene asked for, then calls Awake on every script of an active object, Start on
        /// every enabled one and Update on those that have started, with the keys held down.
        /// </summary>
        public static void RunFrame(float deltaTime, params KeyCode[] keys)
        {
            if (SceneManager.pending != null)
            {
                SceneManager.Load();
            }
            // deltaTime is whatever the caller passes, not the measured frame time that Unity
            // gives.
            Time.deltaTime = deltaTime;
            Input.down = keys;
            Each(b => !b.awoken, b => { b.awoken = true; Call(b, "Awake"); });
            Each(b => b.enabled && b.awoken && !b.started, b => { b.started = true; Call(b, "Start"); });
            Each(b => b.enabled && b.started, b => Call(b, "Update"));
            Input.down = new KeyCode[0];
            objects.RemoveAll(o => Under(o, destroyed.Contains));
            destroyed.Clear();
        }

        static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour b && o.activeInHierarchy && when(b))
                        act(b);
        }

        internal static void Call(Component c, string name, params object[] args)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(c, method.GetParameters().Length == 0 ? null : args);
        }

        internal static bool Under(GameObject o, Func<GameObject, bool> test)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
                if (test(t.gameObject)) return true;
            return false;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only the object's own components are copied, each as a shallow member copy, and its
        /// children are not. Unity copies the whole hierarchy and also takes a component as the
        /// original, which would fail the cast here.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                if (clone is Transform t) copy.transform = t;
                copy.components.Add(clone);
            }
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        /// <summary>The object and its children leave the scene at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>The components of type T on objects that are active in the hierarchy.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>A RectTransform takes the place of the object's Transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                t.parent = transform?.parent;
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            if (GetComponent<T>() is T found) return found;
            for (int i = 0; i < transform.childCount; i++)
                if (transform.GetChild(i).gameObject.GetComponentInChildren<T>() is T child) return child;
            return default;
        }

        /// <summary>Calls the method of that name, private or not, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script has is skipped silently here, whereas Unity's SendMessage
            // by default logs an error when nothing receives it.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }

        /// <summary>The first object with that name that is active in the hierarchy.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        Transform[] Children() => Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ToArray();
        public int childCount => Children().Length;
        public Transform GetChild(int index) => Children()[index];

        /// <summary>The scripts move only in world space.</summary>
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) sizeDelta.x = size;
            else sizeDelta.y = size;
        }
    }

    public class Camera : Behaviour
    {
        public Rect pixelRect;
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
    }

    /// <summary>No physics: forces do nothing.</summary>
    public class Rigidbody : Component
    {
        public void AddForce(Vector3 force, ForceMode mode) { }
        public void AddTorque(Vector3 torque, ForceMode mode) { }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest collider ahead within half a unit of the ray; layers are not kept.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 along = direction.normalized;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                Vector3 to = c.transform.position - origin;
                float distance = Vector3.Dot(to, along);
                if (distance >= 0 && distance <= maxDistance && (to - along * distance).magnitude <= 0.5f)
                {
                    maxDistance = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    /// <summary>No sound: it keeps the clip it was told to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never goes back to false here; in Unity it does when a clip that does not loop
        /// finishes.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float magnitude => MathF.Sqrt(Dot(this, this));
        public Vector3 normalized => this * (1 / magnitude);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 to = target - current;
            return to.magnitude <= maxDistanceDelta ? target : current + to.normalized * maxDistanceDelta;
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float half = MathF.PI / 360;
            return new Quaternion(0, MathF.Sin(y * half), 0, MathF.Cos(y * half))
                * new Quaternion(MathF.Sin(x * half), 0, 0, MathF.Cos(x * half))
                * new Quaternion(0, 0, MathF.Sin(z * half), MathF.Cos(z * half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 1, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);
        public static bool operator ==(Color p, Color q) => p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a;
        public static bool operator !=(Color p, Color q) => !(p == q);
        public override string ToString() => $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.magnitude > 1);
                return v;
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                Vector3 v;
                do v = insideUnitSphere;
                while (v.magnitude < 1e-3f);
                return v.normalized;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only None and Escape exist, so the key command accepts no other key name.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode[] down = new KeyCode[0];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720; in Unity these give the real screen or window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting and returns, so play goes on until Program checks Game.Quit; Unity
        /// ends the player instead, and ignores Quit in the Editor.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public enum Space { World, Self }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static string pending;
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;

        /// <summary>Takes effect at the next frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        /// <summary>Everything goes but what DontDestroyOnLoad keeps; then the new scene is built.</summary>
        internal static void Load()
        {
            Engine.objects.RemoveAll(o => !Engine.Under(o, g => g.kept));
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
