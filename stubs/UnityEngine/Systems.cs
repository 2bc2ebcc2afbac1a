// A plain stand-in for the Unity engine: time, input fed by the host, camera, 2D physics parts,
// animator, sound and effect flags, assets, UI, PlayerPrefs kept in a file and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode { E, M, P, R, Space, Mouse0 }

    /// <summary>The host presses keys (true for the next frame only), holds axes and moves the mouse.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButtonDown(int button) => keysDown.Contains(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying = true;

        public static void Quit() => isPlaying = false;
    }

    /// <summary>Ints and strings, kept in a file beside the program so that they outlive it.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, string> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

        public static string GetString(string key) => prefs.GetValueOrDefault(key, "");

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
    }

    /// <summary>Orthographic: the view is 2 * orthographicSize high, as wide as the pixels say, centred on the camera.</summary>
    public class Camera : Behaviour
    {
        public static Camera main;
        public float orthographicSize;
        public int pixelWidth, pixelHeight;

        Vector3 View => new Vector3(2 * orthographicSize * pixelWidth / pixelHeight, 2 * orthographicSize, 1);

        public Vector3 WorldToViewportPoint(Vector3 p) => new Vector3((p.x - transform.position.x) / View.x + 0.5f, (p.y - transform.position.y) / View.y + 0.5f, p.z);

        public Vector3 ViewportToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x - 0.5f) * View.x, transform.position.y + (p.y - 0.5f) * View.y, p.z);

        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);

        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
    }

    /// <summary>A trigger shape in world units around its object's position: a box grown by a radius.</summary>
    public class Collider2D : Behaviour
    {
        internal virtual Vector2 Half => default;
        internal virtual float Radius => 0;

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            float dx = Math.Max(Math.Abs(a.x - b.x) - Half.x - other.Half.x, 0);
            float dy = Math.Max(Math.Abs(a.y - b.y) - Half.y - other.Half.y, 0);
            return dx * dx + dy * dy <= (Radius + other.Radius) * (Radius + other.Radius);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half => size * 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => flags[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Sprite : Object
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The host registers one builder a scene; a load runs at the end of the frame.</summary>
    public static class SceneManager
    {
        public static Action[] builders;

        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
