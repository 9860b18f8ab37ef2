// Stand-in for the Unity engine, a host that no registry serves: only the members that src/ calls, plus
// Engine, the entry through which the host (example/) runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Color(float r, float g, float b, float a);

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
}

public enum KeyCode { None, M }

public class GameObject
{
    public string name;
    public Transform transform;
    List<Component> components = new List<Component>();

    public GameObject(string name, params Type[] types)
    {
        this.name = name;
        foreach (Type type in types.Contains(typeof(RectTransform)) ? types : types.Prepend(typeof(Transform)))
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
        }
        transform = GetComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponents<T>() => gameObject.GetComponents<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class Transform : Component
{
    public Vector3 eulerAngles;
    List<Transform> children = new List<Transform>();
    /// <summary>
    /// Adds the angles as they are, so z can go below 0 or past 360; Unity's Transform.Rotate turns
    /// by a rotation, and its eulerAngles read back within 0 to 360.
    /// </summary>
    public void Rotate(Vector3 e) => eulerAngles = new Vector3(eulerAngles.x + e.x, eulerAngles.y + e.y, eulerAngles.z + e.z);
    public Transform GetChild(int index) => children[index];
    /// <summary>
    /// The child is only added to the new parent's list and is not taken from an old one, unlike
    /// Unity's SetParent, which moves it.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public class Camera : Component
{
    public Color backgroundColor;
    /// <summary>
    /// Gives the first object with any Camera, whatever its tag; Unity's Camera.main looks for an
    /// enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
}

public class AudioSource : Component
{
    public int playCount;
    public void Play() => playCount++;
}

public static class AudioListener
{
    public static float volume = 1;
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class Material
{
    Dictionary<string, Color> colors = new Dictionary<string, Color>();
    public void SetColor(string name, Color value) => colors[name] = value;
    public Color GetColor(string name) => colors.GetValueOrDefault(name);
    public override string ToString() => string.Join(", ", colors);
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class ParticleSystemRenderer : Component
{
    public Material material;
}

// Kept in memory for the run; the host may save numbers as text.
public static class PlayerPrefs
{
    static Dictionary<string, object> prefs = new Dictionary<string, object>();
    /// <summary>
    /// Stored values are converted to the type asked for, so a number saved with SetFloat reads
    /// back through GetInt or GetString; Unity gives the default when the key holds another type.
    /// </summary>
    public static float GetFloat(string key) => Convert.ToSingle(prefs.GetValueOrDefault(key, 0), CultureInfo.InvariantCulture);
    public static int GetInt(string key) => Convert.ToInt32(prefs.GetValueOrDefault(key, 0), CultureInfo.InvariantCulture);
    public static string GetString(string key) => Convert.ToString(prefs.GetValueOrDefault(key, ""), CultureInfo.InvariantCulture);
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static void SetString(string key, string value) => prefs[key] = value;
    public static bool HasKey(string key) => prefs.ContainsKey(key);
    public static void DeleteAll() => prefs.Clear();
}

public static class Time
{
    public static float time, deltaTime, timeSinceLevelLoad;
}

// Set by the host: mouse button 0 held or not, its position, and one key down for one frame.
public static class Input
{
    public static bool mouseHeld;
    public static Vector3 mousePosition;
    public static KeyCode keyDown;
    public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class Screen
{
    /// <summary>
    /// Fixed sizes here; Unity reports the real screen or window.
    /// </summary>
    public static int width = 1080, height = 1920;
}

public static class Application
{
    public static int targetFrameRate = -1;

    // No renderer here: a blank placeholder file is saved under that name.
    public static void CaptureScreenshot(string filename, int superSize) => File.WriteAllBytes(filename, new byte[0]);
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

// Not Unity's API: the host runs frames through Frame and builds a loaded scene's objects in buildScene.
public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    public static Action<string> buildScene;
    public static Action later;
    internal static string scene = "", pending;

    public static void Frame()
    {
        Action due = later;
        later = null;
        due?.Invoke();
        if (pending != null)
        {
            objects.Clear();
            scene = pending;
            pending = null;
            Time.timeSinceLevelLoad = 0;
            buildScene(scene);
        }
        Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
        Time.time += Time.deltaTime;
        Time.timeSinceLevelLoad += Time.deltaTime;
        MonoBehaviour[] behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (MonoBehaviour behaviour in behaviours)
        {
            Call(behaviour, "Update");
        }
        Input.keyDown = KeyCode.None;
    }

    static void Call(MonoBehaviour behaviour, string name) =>
        behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
}
