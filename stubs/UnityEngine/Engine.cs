// Stand-in for the rest of the Unity engine that the game calls: time, application and scene
// loading, PlayerPrefs, logging, attributes, physics components (no solver), rendering, audio (no
// output). A plain stand-in: values are kept and reported, nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float scale = 1, now, frame = 0.02f, delta = 0.02f;

        public static float timeScale { get { return scale; } set { scale = value; } }
        public static float deltaTime { get { return delta; } }
        /// <summary>
        /// Always the host's frame length, not measured real time as in Unity, so it is the same
        /// from one frame to the next.
        /// </summary>
        public static float unscaledDeltaTime { get { return frame; } }
        /// <summary>
        /// Fixed at 0.02 with no setter, whereas Unity lets scripts change the fixed timestep.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get { return now; } }
    }

    public static class Application
    {
        public static string identifier { get { return "com.company.app"; } }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingScene = name; }
        public static void OpenURL(string url) { Host.Print("URL opened: " + url); }
        /// <summary>
        /// Only prints and raises the flag that ends Host.Run; unlike Unity in a built player,
        /// nothing exits.
        /// </summary>
        public static void Quit() { Host.Print("Application quit"); Host.quit = true; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
        /// <summary>
        /// Draws nothing here; Unity shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : YieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public enum ForceMode { Acceleration }
    public enum RigidbodyInterpolation { None, Interpolate }

    /// <summary>No solver: each physics step moves a non-kinematic body by its velocity.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public RigidbodyInterpolation interpolation;
        public Vector3 velocity, angularVelocity;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode) { velocity += force * Time.fixedDeltaTime; }
        public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += torque * Time.fixedDeltaTime; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>There is no world to hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            // Always misses with an empty hit, unlike Unity, which tests the scene's colliders.
            return false;
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Stones" };

        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string property, float value) { floats[property] = value; }
        public float GetFloat(string property) { float v; floats.TryGetValue(property, out v); return v; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class ParticleSystem : Component
    {
        bool emitting;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        float volumeValue = 1;

        public bool isPlaying { get; private set; }
        public float volume { get { return volumeValue; } set { volumeValue = Mathf.Clamp01(value); } }
        /// <summary>
        /// Stays playing until Stop, whereas in Unity a clip that is not looping stops playing when
        /// it ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class CanvasGroup : Behaviour
    {
        float alphaValue = 1;

        public float alpha { get { return alphaValue; } set { alphaValue = Mathf.Clamp01(value); } }
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Progress reaches 0.9 at the end of the frame; the scene activates once allowed.</summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            Host.pendingAsync = new AsyncOperation { scene = name, allowSceneActivation = true };
            return Host.pendingAsync;
        }
    }
}
