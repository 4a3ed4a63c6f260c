// The host's part of the engine stand-in: what the engine itself would do, for the example and the
// tests. It makes objects and templates, keeps the build list and a builder per scene, loads scenes,
// runs frames (Awake, OnEnable, Start, Update, FixedUpdate, coroutines, 2D triggers, deferred
// Destroy and scene loads) and plays the pointer at screen points. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Host
{
    internal static readonly List<GameObject> roots = new List<GameObject>();
    internal static readonly List<GameObject> doomed = new List<GameObject>();
    internal static string nextScene;
    static string[] buildList = new string[0];
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
    static readonly List<Routine> routines = new List<Routine>();
    static Dictionary<(int, int), (Collider2D, Collider2D)> touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();
    static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
    static GameObject held;
    static double now;
    static int frame;

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public double wakeAt;
        public int frame;
    }

    /// <summary>Empties the world: objects, scenes, time, pointer, screen (1920x1080) and PlayerPrefs.</summary>
    public static void Reset()
    {
        roots.Clear();
        doomed.Clear();
        nextScene = null;
        buildList = new string[0];
        builders.Clear();
        routines.Clear();
        touching.Clear();
        held = null;
        now = 0;
        Time.timeScale = 1;
        Time.deltaTime = 0;
        AudioListener.volume = 1;
        PlayerPrefs.ints.Clear();
        Input.mousePosition = default;
        Application.loadedLevelName = "";
        SetScreen(1920, 1080);
    }

    public static void BuildList(params string[] scenes) => buildList = scenes;
    internal static string SceneAt(int index) => buildList[index];
    public static void Builder(string scene, Action build) => builders[scene] = build;
    public static void SetScreen(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
    }

    /// <summary>Loads a scene now: every root not kept by DontDestroyOnLoad goes, then its builder runs.</summary>
    public static void Open(string scene)
    {
        foreach (GameObject go in roots.ToArray())
            if (!go.kept)
                Kill(go);
        Application.loadedLevelName = scene;
        if (builders.TryGetValue(scene, out Action build))
            build();
    }

    public static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A prefab: not part of the scene, so it gets no frames, physics or pointer; its copies do.</summary>
    public static GameObject Template(string name)
    {
        GameObject go = new GameObject(name);
        roots.Remove(go);
        go.template = true;
        return go;
    }

    public static void Run(float seconds, float step = 1f / 60)
    {
        for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            Frame(step);
    }

    public static void Frame(float seconds = 1f / 60)
    {
        // FixedUpdate runs exactly once per frame, just before that behaviour's Update; Unity runs
        // it on a fixed timestep (0.02 s by default), zero or several times a frame, with every
        // FixedUpdate before any Update.
        frame++;
        Time.deltaTime = seconds * Time.timeScale;
        now += Time.deltaTime;
        Wake();
        foreach (MonoBehaviour b in Behaviours())
        {
            if (b.started && b.isActiveAndEnabled)
                Call(b, "FixedUpdate");
            if (b.started && b.isActiveAndEnabled)
                Call(b, "Update");
        }
        foreach (Routine r in routines.ToArray())
        {
            if (!r.owner.gameObject.activeInHierarchy)
                routines.Remove(r);
            else if (r.frame != frame && now >= r.wakeAt && !Step(r))
                routines.Remove(r);
        }
        if (held != null)
            Send(held, "OnMouseDrag");
        Touch();
        Wake();
        foreach (GameObject go in doomed.ToArray())
            Kill(go);
        doomed.Clear();
        if (nextScene != null)
        {
            string scene = nextScene;
            nextScene = null;
            Open(scene);
        }
    }

    public static void Press(float x, float y)
    {
        Move(x, y);
        held = Under();
        if (held != null)
            Send(held, "OnMouseDown");
    }

    public static void Move(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

    public static void Release()
    {
        if (held != null)
            Send(held, "OnMouseUp");
        held = null;
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
    {
        Routine r = new Routine { owner = owner, body = body };
        if (Step(r))
            routines.Add(r);
    }

    static bool Step(Routine r)
    {
        if (!r.body.MoveNext())
            return false;
        r.wakeAt = r.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
        r.frame = frame;
        return true;
    }

    /// <summary>Awake and OnEnable where due, then Start for each behaviour enabled on an active object.</summary>
    static void Wake()
    {
        List<MonoBehaviour> all = Behaviours();
        foreach (MonoBehaviour b in all)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                // No OnDisable is sent when a behaviour's object goes inactive, though Unity sends
                // it on deactivation.
                b.wasOn = false;
                continue;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.isActiveAndEnabled && !b.wasOn)
            {
                b.wasOn = true;
                Call(b, "OnEnable");
            }
            b.wasOn = b.isActiveAndEnabled;
        }
        foreach (MonoBehaviour b in all)
            if (!b.started && b.isActiveAndEnabled)
            {
                b.started = true;
                Call(b, "Start");
            }
    }

    internal static List<GameObject> Scene()
    {
        List<GameObject> list = new List<GameObject>();
        foreach (GameObject go in roots.ToArray())
            Walk(go.transform, list);
        return list;
    }

    static void Walk(Transform t, List<GameObject> list)
    {
        list.Add(t.gameObject);
        foreach (Transform child in t.children)
            Walk(child, list);
    }

    static List<MonoBehaviour> Behaviours()
    {
        List<MonoBehaviour> list = new List<MonoBehaviour>();
        foreach (GameObject go in Scene())
            foreach (Component c in go.components)
                if (c is MonoBehaviour b)
                    list.Add(b);
        return list;
    }

    static void Call(MonoBehaviour b, string message, params object[] args)
    {
        if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
            messages[(b.GetType(), message)] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    /// <summary>A message reaches every behaviour on the object, enabled or not, but never an inactive object.</summary>
    static void Send(GameObject go, string message, params object[] args)
    {
        foreach (Component c in go.components.ToArray())
            if (c is MonoBehaviour b && go.activeInHierarchy)
                Call(b, message, args);
    }

    internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = Clone(original, null);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    static GameObject Clone(GameObject original, Transform parent)
    {
        GameObject go = new GameObject(original.name) { tag = original.tag };
        go.SetActive(original.activeSelf);
        if (parent != null)
            go.transform.parent = parent;
        Transform from = original.transform;
        go.transform.localPosition = from.localPosition;
        go.transform.localScale = from.localScale;
        go.transform.rotation = from.rotation;
        for (int i = 1; i < original.components.Count; i++)
            go.components.Add(original.components[i].CopyTo(go));
        foreach (Transform child in from.children)
            Clone(child.gameObject, go.transform);
        return go;
    }

    /// <summary>Destroys an object and its children at once.</summary>
    internal static void Kill(GameObject go)
    {
        // Neither OnDisable nor OnDestroy reaches the destroyed behaviours here, though Unity
        // sends both.
        if (go.destroyed)
            return;
        if (go.transform.parent is null)
            roots.Remove(go);
        else
            go.transform.parent.children.Remove(go.transform);
        Mark(go);
    }

    static void Mark(GameObject go)
    {
        go.destroyed = true;
        foreach (Transform child in go.transform.children)
            Mark(child.gameObject);
    }

    static List<Collider2D> Colliders()
    {
        List<Collider2D> list = new List<Collider2D>();
        foreach (GameObject go in Scene())
            foreach (Component c in go.components)
                if (c is Collider2D col && col.isActiveAndEnabled)
                    list.Add(col);
        return list;
    }

    /// <summary>Enter on the first frame two colliders overlap, Stay on later ones, Exit when they part; both are told.</summary>
    static void Touch()
    {
        // Trigger messages go to any two enabled colliders on different objects; Unity sends them
        // only when one of the pair is a trigger and at least one has a Rigidbody2D.
        List<Collider2D> cols = Colliders();
        Dictionary<(int, int), (Collider2D, Collider2D)> found = new Dictionary<(int, int), (Collider2D, Collider2D)>();
        for (int i = 0; i < cols.Count; i++)
            for (int j = i + 1; j < cols.Count; j++)
                if (cols[i].gameObject != cols[j].gameObject && Overlap(Area(cols[i]), Area(cols[j])))
                    found[(Math.Min(cols[i].id, cols[j].id), Math.Max(cols[i].id, cols[j].id))] = (cols[i], cols[j]);
        Dictionary<(int, int), (Collider2D, Collider2D)> before = touching;
        touching = found;
        foreach (var pair in found)
            Both(pair.Value, before.ContainsKey(pair.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
        foreach (var pair in before)
            if (!found.ContainsKey(pair.Key))
                Both(pair.Value, "OnTriggerExit2D");
    }

    static void Both((Collider2D a, Collider2D b) pair, string message)
    {
        Send(pair.a.gameObject, message, pair.b);
        Send(pair.b.gameObject, message, pair.a);
    }

    /// <summary>The collider's box (half is its half size) or circle (radius r, half unused), scaled, in the world.</summary>
    struct Shape
    {
        public Vector2 center, half;
        public float r;
        public bool circle;
    }

    static Shape Area(Collider2D col)
    {
        Vector3 s = col.transform.lossyScale, p = col.transform.position;
        Shape shape = new Shape { center = new Vector2(p.x + col.offset.x * s.x, p.y + col.offset.y * s.y) };
        if (col is CircleCollider2D circle)
        {
            shape.circle = true;
            shape.r = circle.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
        }
        else if (col is BoxCollider2D box)
            shape.half = new Vector2(Math.Abs(box.size.x * s.x) / 2, Math.Abs(box.size.y * s.y) / 2);
        return shape;
    }

    static Shape Point(Vector2 p) => new Shape { center = p };

    static bool Overlap(Shape a, Shape b)
    {
        if (a.circle && b.circle)
            return Length(Sub(a.center, b.center)) <= a.r + b.r;
        if (a.circle || b.circle)
        {
            Shape box = a.circle ? b : a, circle = a.circle ? a : b;
            Vector2 nearest = new Vector2(Math.Clamp(circle.center.x, box.center.x - box.half.x, box.center.x + box.half.x),
                Math.Clamp(circle.center.y, box.center.y - box.half.y, box.center.y + box.half.y));
            return Length(Sub(circle.center, nearest)) <= circle.r;
        }
        return Math.Abs(a.center.x - b.center.x) <= a.half.x + b.half.x && Math.Abs(a.center.y - b.center.y) <= a.half.y + b.half.y;
    }

    static Vector2 Sub(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    static float Length(Vector2 v) => MathF.Sqrt(v.x * v.x + v.y * v.y);

    /// <summary>The collider under a screen point nearest the camera (smallest z).</summary>
    static GameObject Under()
    {
        Camera cam = Camera.main;
        if (cam == null)
            return null;
        Shape p = Point(cam.ScreenToWorldPoint(Input.mousePosition));
        GameObject best = null;
        foreach (Collider2D col in Colliders())
            if (Overlap(Area(col), p) && (best == null || col.transform.position.z < best.transform.position.z))
                best = col.gameObject;
        return best;
    }

    /// <summary>The nearest collider along the ray; one that holds the origin is hit at the origin.</summary>
    internal static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
    {
        float length = Length(direction), best = float.PositiveInfinity;
        Vector2 d = new Vector2(direction.x / length, direction.y / length);
        foreach (Collider2D col in Colliders())
        {
            Shape s = Area(col);
            float t = Overlap(s, Point(origin)) ? 0 : s.circle ? EnterCircle(s, origin, d) : EnterBox(s, origin, d);
            if (t >= 0 && t < best)
                best = t;
        }
        if (float.IsPositiveInfinity(best))
            return new RaycastHit2D();
        return new RaycastHit2D { hit = true, point = new Vector2(origin.x + d.x * best, origin.y + d.y * best) };
    }

    static float EnterCircle(Shape s, Vector2 o, Vector2 d)
    {
        Vector2 m = Sub(o, s.center);
        float b = m.x * d.x + m.y * d.y, disc = b * b - (m.x * m.x + m.y * m.y - s.r * s.r);
        return disc < 0 ? -1 : -b - MathF.Sqrt(disc);
    }

    static float EnterBox(Shape s, Vector2 o, Vector2 d)
    {
        float enter = 0, leave = float.PositiveInfinity;
        float[] origin = { o.x, o.y }, dir = { d.x, d.y }, low = { s.center.x - s.half.x, s.center.y - s.half.y }, high = { s.center.x + s.half.x, s.center.y + s.half.y };
        for (int i = 0; i < 2; i++)
        {
            if (dir[i] == 0)
            {
                if (origin[i] < low[i] || origin[i] > high[i])
                    return -1;
                continue;
            }
            float t1 = (low[i] - origin[i]) / dir[i], t2 = (high[i] - origin[i]) / dir[i];
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
        }
        return enter <= leave ? enter : -1;
    }
}
