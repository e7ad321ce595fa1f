// Stand-in for the Unity engine: time, input, files, JSON, and plain components (rigid body,
// collider, sprite, animator, audio, particles, camera) that only keep the values scripts set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        internal static float fixedAccumulator;
    }

    public enum KeyCode { None, Space, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool anyKeyDown => pressed.Count > 0;
    }

    public static class Application
    {
        internal static string dataPath;
        public static string persistentDataPath
        {
            get { if (dataPath == null) { dataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin"); System.IO.Directory.CreateDirectory(dataPath); } return dataPath; }
        }
        public static void Quit() { Host.quitCalled = true; }
    }

    /// <summary>Public fields only, arrays included, handed on to System.Text.Json.</summary>
    public static class JsonUtility
    {
        static FieldInfo[] Fields(Type t) => t.GetFields(BindingFlags.Instance | BindingFlags.Public);
        public static string ToJson(object obj)
            => JsonSerializer.Serialize(Fields(obj.GetType()).ToDictionary(f => f.Name, f => f.GetValue(obj)));
        public static T FromJson<T>(string json)
        {
            // Made without running a constructor, as Unity does.
            var obj = (T)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
            using JsonDocument doc = JsonDocument.Parse(json);
            foreach (FieldInfo f in Fields(typeof(T)))
                if (doc.RootElement.TryGetProperty(f.Name, out JsonElement e))
                    f.SetValue(obj, e.Deserialize(f.FieldType));
            return obj;
        }
    }

    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collider2D : Behaviour { }
    public class SpriteRenderer : Component { public Color color = Color.white; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
        /// <summary>Reads a bool, or whether a trigger was set.</summary>
        public bool GetBool(string name) => values.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }

    public struct MinMaxCurve
    {
        public float constant;
        public MinMaxCurve(float constant) { this.constant = constant; }
        public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
    }

    public struct MinMaxGradient
    {
        public Color color;
        public MinMaxGradient(Color color) { this.color = color; }
        public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
    }

    /// <summary>Keeps its settings only; the modules write through to the system as Unity's do.</summary>
    public class ParticleSystem : Component
    {
        public float rateOverTime = 10, startLifetime = 5, velocityX;
        public int maxParticles = 1000;
        public Color startColor = Color.white;

        public EmissionModule emission => new EmissionModule(this);
        public MainModule main => new MainModule(this);
        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve rateOverTime { get => ps.rateOverTime; set => ps.rateOverTime = value.constant; }
        }
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve startLifetime { get => ps.startLifetime; set => ps.startLifetime = value.constant; }
            public int maxParticles { get => ps.maxParticles; set => ps.maxParticles = value; }
            public MinMaxGradient startColor { get => ps.startColor; set => ps.startColor = value.color; }
        }
        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal VelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve x { get => ps.velocityX; set => ps.velocityX = value.constant; }
        }
    }

    /// <summary>
    /// The host's part, which Unity and the scene files do in the real game: run frames, press keys,
    /// make prefabs, point the save folder, and start afresh.
    /// </summary>
    public static class Host
    {
        public static float frameTime = 0.02f;
        public static bool quitCalled;
        /// <summary>Exceptions thrown by scripts; Unity logs them and goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        internal static void Log(Exception e) { errors.Add(e); Console.Error.WriteLine(e); }

        public static void Frame() => Engine.Frame(frameTime);
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameTime) Frame();
        }
        /// <summary>The key is down in the next frame only.</summary>
        public static void PressKey(KeyCode key) => Input.pressed.Add(key);
        /// <summary>A template for Instantiate: never woken and never found by Find.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            Engine.MarkPrefab(go);
            return go;
        }
        public static void SetDataPath(string path) { System.IO.Directory.CreateDirectory(path); Application.dataPath = path; }

        /// <summary>Destroys every object, kept ones too, and resets time, keys and scenes.</summary>
        public static void Reset()
        {
            foreach (GameObject o in Engine.objects.ToList()) o.destroyed = true;
            Engine.objects.Clear(); Engine.invokes.Clear(); Engine.pendingDestroy.Clear(); Input.pressed.Clear();
            Engine.time = 0; Time.timeScale = 1; Time.fixedAccumulator = 0; quitCalled = false; errors.Clear();
            SceneManagement.SceneManager.Reset();
        }
    }
}
