// Stand-in for Unity's engine services and built-in components (Time, Input, Screen, PlayerPrefs,
// Debug, Application, SceneManager, GUI, Animation, AudioSource, Terrain, Rigidbody, colliders,
// Physics.Raycast). Not Unity: nothing is rendered or played; what the scripts read back is what
// they (or the host) set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's length times timeScale.</summary>
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, Landscape, LandscapeRight, AutoRotation }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static DeviceOrientation deviceOrientation = DeviceOrientation.Unknown;

        public static bool GetKey(KeyCode key) { return held.Contains(key) || pressed.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.Landscape;
    }

    /// <summary>In memory, for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);

        /// <summary>Every key and value, for the host.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = "";

        /// <summary>Loads take effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }
        /// <summary>
        /// Loads the same way as LoadLevel, at the end of the frame, whereas Unity's asynchronous
        /// load runs in the background over later frames while the current scene keeps going.
        /// </summary>
        public static void LoadLevelAsync(int index) { Engine.RequestLoad(index); }
        public static void Quit() { Engine.quit = true; }
    }

    public static class GUI
    {
        /// <summary>The last draw of this frame's OnGUI, for the host.</summary>
        public static Rect? lastRect;
        public static Texture lastTexture;

        public static void DrawTexture(Rect position, Texture image)
        {
            lastRect = position;
            lastTexture = image;
        }
    }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>What was last played.</summary>
        public AnimationClip clip;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                // A name with no state yet gets a new state whose clip carries that name, whereas
                // Unity's indexer gives null for a clip the component does not hold.
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { clip = new AnimationClip { name = name } };
                return s;
            }
        }

        public bool Play(string animation)
        {
            // Always returns true and switches the clip at once, whereas Unity's Play returns
            // false when no clip of that name can be played.
            clip = this[animation].clip;
            return true;
        }

        public void CrossFade(string animation, float fadeLength)
        {
            // The fade length is ignored here and the clip switches at once, whereas Unity blends
            // from the old clip to the new one over that time.
            clip = this[animation].clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
    }

    public class Terrain : Behaviour
    {
        /// <summary>The first enabled Terrain in the scene.</summary>
        public static Terrain activeTerrain
        {
            get
            {
                foreach (GameObject g in Engine.objects)
                {
                    Terrain t = g.GetComponent<Terrain>();
                    if (t && t.enabled && g.activeInHierarchy) return t;
                }
                return null;
            }
        }

        /// <summary>Flat: the surface lies at the terrain's own height.</summary>
        public float SampleHeight(Vector3 worldPosition) { return 0f; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Behaviour { }

    public class CharacterController : Collider { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision { }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public static class Physics
    {
        /// <summary>The nearest active sphere collider that the ray crosses within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction / direction.magnitude;
            foreach (GameObject g in Engine.objects)
            {
                SphereCollider s = g.GetComponent<SphereCollider>();
                if (!s || !s.enabled || !g.activeInHierarchy) continue;
                Vector3 oc = g.transform.position - origin;
                float along = oc.x * d.x + oc.y * d.y + oc.z * d.z;
                float off2 = oc.x * oc.x + oc.y * oc.y + oc.z * oc.z - along * along;
                if (off2 > s.radius * s.radius) continue;
                float half = (float)Math.Sqrt(s.radius * s.radius - off2);
                float t = along - half >= 0 ? along - half : along + half;
                if (t < 0 || t > maxDistance || (hitInfo.collider && t >= hitInfo.distance)) continue;
                hitInfo.collider = s;
                hitInfo.distance = t;
            }
            return hitInfo.collider;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}
