// Stand-in for the game engine (UnityEngine and its UI and scene modules), written from what src/
// calls and relies on. It is not the engine: Host.cs plays the engine's part (frames, pointer,
// 2D triggers, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal static int lastId;
        internal int id = ++lastId;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>False once destroyed; a destroyed object compares equal to null.</summary>
        internal virtual bool alive => true;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Equals is reference equality, so a destroyed object's Equals(null) is false here;
        /// Unity's Equals compares the way == does, which gives true.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);
        public static void Destroy(GameObject obj) => Host.doomed.Add(obj);
        public static void DestroyImmediate(GameObject obj) => Host.Kill(obj);
        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept, template;
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when a tag is set that the project does
        /// not define.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { owner = this });
            Host.roots.Add(this);
        }

        internal override bool alive => !destroyed;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable wait for Host's next Wake pass; Unity calls them inside
            // AddComponent before it returns.
            T c = new T { owner = this };
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.Scene())
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name => owner.name;
        internal override bool alive => owner.alive;
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

        /// <summary>A copy with the same field values, for Instantiate.</summary>
        internal virtual Component CopyTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.owner = go;
            c.id = ++lastId;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, wasOn;

        /// <summary>
        /// Returns nothing and starts the routine even on an inactive object; Unity returns a
        /// Coroutine and logs an error instead of starting on an inactive object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public static void print(object message) => Console.WriteLine(message);

        internal override Component CopyTo(GameObject go)
        {
            MonoBehaviour c = (MonoBehaviour)base.CopyTo(go);
            c.awoken = c.started = c.wasOn = false;
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        internal Vector3 lossyScale => parentTransform is null ? localScale : Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            // The parent's rotation plays no part in the world position here; Unity also rotates
            // the local offset by the parent's rotation.
            get => parentTransform is null ? localPosition : parentTransform.position + Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform is null)
                    localPosition = value;
                else
                {
                    Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
                    localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
                }
            }
        }

        /// <summary>Setting it keeps the world position; children keep the order they were parented in.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keep = position;
                if (parentTransform is null)
                    Host.roots.Remove(owner);
                else
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is not null)
                    value.children.Add(this);
                else if (!owner.template)
                    Host.roots.Add(owner);
                position = keep;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public class Sprite : Object
    {
        public Sprite(float width = 1, float height = 1)
        {
            bounds = new Bounds { size = new Vector3(width, height, 0) };
        }

        public Bounds bounds { get; }
    }

    public class Material
    {
        public Texture2D mainTexture;
    }

    public class Texture2D : Object
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }
        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color GetPixel(int x, int y) => pixels[y * width + x];

        /// <summary>There is no GPU to upload to: the pixels are already in place.</summary>
        public void Apply() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        Material shown;

        public Material material => shown ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        internal override Component CopyTo(GameObject go)
        {
            Animator c = (Animator)base.CopyTo(go);
            c.bools = new Dictionary<string, bool>(bools);
            return c;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false again and no clip is needed; in Unity it becomes false once
        /// the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class ParticleSystem : Component { }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision { }

    public struct RaycastHit2D
    {
        internal bool hit;
        public Vector2 point;

        public static implicit operator bool(RaycastHit2D h) => h.hit;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Host.Raycast(origin, direction);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The mapping is always orthographic; Unity uses a perspective projection unless the
            // camera is set to orthographic, and a new Camera is perspective.
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * Screen.width / Screen.height,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Loads at the end of the frame; repeated calls in one frame load once.</summary>
        public static void LoadLevel(string name) => Host.nextScene = name;
        public static void LoadLevel(int index) => Host.nextScene = Host.SceneAt(index);
        /// <summary>
        /// Only prints the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and emptied by Host.Reset; Unity saves PlayerPrefs to the platform's
        /// storage, so they last across runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped; Unity's AddComponent also adds the required component.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Application.LoadLevel(name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
