// A plain stand-in for the Unity engine, which can't be had here: the members that src/ uses, and
// a frame loop (Player.Frame) that sends the messages as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public static Vector2 zero;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator /(Vector3 v, float d) => new Vector3(v.x / d, v.y / d, v.z / d);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}

public record struct Quaternion(Vector3 eulerAngles);

public record struct Color(float r, float g, float b, float a);

public static class Mathf
{
    public static float Round(float f) => MathF.Round(f);
}

public class SerializeField : Attribute
{
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class Object
{
    // Deferred to the end of the frame, as the engine does.
    public static void Destroy(Object obj) => Player.dead.Add((GameObject)obj);

    /// <summary>
    /// Only the original's components are copied, each through Clone. Unity copies the whole
    /// hierarchy, but this stub does not clone the original's children.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
    {
        GameObject copy = new GameObject(original.name + "(Clone)");
        copy.components.Clear();
        copy.components.AddRange(original.components.Select(c => c.Clone()));
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.parent = parent;
        return copy;
    }
}

public class GameObject : Object
{
    public string name;
    public bool activeSelf = true;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        this.AddComponent<Transform>();
        Player.Objects.Add(this);
    }

    public Transform transform => this.GetComponent<Transform>();

    public bool activeInHierarchy => this.activeSelf && (this.transform.parent?.gameObject.activeInHierarchy ?? true);

    public static GameObject Find(string name) => Player.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        this.components.Add(component);
        return component;
    }

    public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the object's
    /// behaviours.
    /// </summary>
    public void SetActive(bool value) => this.activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => this.gameObject.transform;

    public T GetComponent<T>() => this.gameObject.GetComponent<T>();

    internal virtual Component Clone() => (Component)this.MemberwiseClone();
}

public class MonoBehaviour : Component
{
}

// Parents don't move their children: position and localPosition are one value, and
// worldPositionStays changes nothing.
public class Transform : Component, IEnumerable
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Quaternion rotation;
    public Transform parent;

    public Vector3 localPosition { set => this.position = value; }

    public Quaternion localRotation { set => this.rotation = value; }

    public void Translate(float x, float y, float z) => this.position += new Vector3(x, y, z);

    public void Rotate(float x, float y, float z) => this.rotation.eulerAngles += new Vector3(x, y, z);

    // Destroyed objects leave the scene and so their parent.
    private IEnumerable<Transform> Children => Player.Objects.Select(o => o.transform).Where(t => t.parent == this);

    public Transform GetChild(int index) => this.Children.ElementAt(index);

    public IEnumerator GetEnumerator() => this.Children.GetEnumerator();
}

public class Camera : Component
{
    /// <summary>
    /// Gives the first camera in the scene list, active or not, while Unity picks an enabled camera
    /// tagged MainCamera.
    /// </summary>
    public static Camera main => Player.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    // Looks along z with a 90 degree view of a 1000 x 1000 screen: at depth d it spans d each way.
    public Vector3 ScreenToWorldPoint(Vector3 p) => this.transform.position + new Vector3((p.x - 500) / 500 * p.z, (p.y - 500) / 500 * p.z, p.z);
}

public class Material
{
    public Color color;
    private Dictionary<string, Color> colors = new();

    public void SetColor(string name, Color value) => this.colors[name] = value;

    public Color GetColor(string name) => this.colors[name];

    internal Material Clone() => new Material { color = this.color, colors = new(this.colors) };
}

public class MeshRenderer : Component
{
    public Material material = new();

    // Each clone gets a material of its own.
    internal override Component Clone() => new MeshRenderer { material = this.material.Clone() };
}

public class Collider : Component
{
}

public class Rigidbody : Component
{
}

public enum KeyCode
{
    UpArrow, DownArrow, RightArrow, LeftArrow, Z, X, S, Escape, Mouse0, Mouse1, Mouse2
}

public static class Input
{
    public static HashSet<KeyCode> held = new();
    internal static HashSet<KeyCode> last = new();
    public static Vector3 mousePosition;
    public static float scroll;

    // The scroll wheel is the only axis that src/ reads.
    public static float GetAxis(string axisName) => scroll;

    public static bool GetKey(KeyCode key) => held.Contains(key);

    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

    public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
}

public class Texture2D
{
}

public enum CursorMode
{
    ForceSoftware
}

public static class Cursor
{
    public static bool visible = true;
    public static Texture2D texture;

    public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
}

public static class Application
{
    public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
}

public static class ScreenCapture
{
    // There is no renderer: the file is a blank 1 x 1 PNG.
    public static void CaptureScreenshot(string filename)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filename));
        File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
    }
}

// The host fills Input, then calls Frame once a frame.
public static class Player
{
    public static readonly List<GameObject> Objects = new();
    internal static readonly List<GameObject> dead = new();
    private static readonly HashSet<MonoBehaviour> started = new();
    private static HashSet<(Collider, Collider)> touching = new();

    /// <summary>
    /// Each message goes out once per call. Unity may run FixedUpdate zero or more times a frame,
    /// and it also sends LateUpdate, which never comes here.
    /// </summary>
    public static void Frame()
    {
        Send("FixedUpdate");
        Triggers();
        Send("Update");
        Objects.RemoveAll(dead.Contains);
        dead.Clear();
        Input.last = Input.held;
        Input.held = new();
    }

    // Read per behaviour, so one turned off earlier in the pass gets no message.
    private static void Send(string message)
    {
        foreach (GameObject o in Objects.ToArray())
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => o.activeInHierarchy))
            {
                // Start is the only setup message, while Unity also sends Awake and OnEnable,
                // which this stub never calls.
                if (started.Add(b))
                {
                    Call(b, "Start");
                }
                Call(b, message);
            }
        }
    }

    private static void Call(MonoBehaviour b, string message, params object[] args)
    {
        b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
    }

    // Colliders are spheres as wide as localScale.x; pairs with a Rigidbody are held both ways
    // round, so both sides get OnTriggerEnter.
    private static void Triggers()
    {
        // Any overlap that involves a Rigidbody raises OnTriggerEnter. Unity needs one of the
        // colliders to be marked as a trigger, and it also sends OnTriggerStay and OnTriggerExit,
        // which never come here.
        Collider[] all = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();
        HashSet<(Collider, Collider)> now = all.Where(a => a.GetComponent<Rigidbody>() != null).SelectMany(a => all.Where(b => a != b && Overlap(a.transform, b.transform)).SelectMany(b => new[] { (a, b), (b, a) })).ToHashSet();
        foreach ((Collider self, Collider other) in now.Except(touching))
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>())
            {
                Call(b, "OnTriggerEnter", other);
            }
        }
        touching = now;
    }

    private static bool Overlap(Transform a, Transform b)
    {
        float dx = a.position.x - b.position.x, dy = a.position.y - b.position.y, dz = a.position.z - b.position.z;
        return MathF.Sqrt(dx * dx + dy * dy + dz * dz) < (a.localScale.x + b.localScale.x) / 2;
    }
}
