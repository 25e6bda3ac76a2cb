// Stand-in for UnityEngine's components and static services (Time, PlayerPrefs, Application,
// Screen, Input, Physics, Rigidbody, AudioSource, Animator, ...): only the members that src/ and
// the example host call. Physics is not simulated: the host says what touches what and what is
// tapped. ToString gives each component's state for the host's `show`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float timeSinceLevelLoad => (float)Engine.clock;
    }

    /// <summary>A key to int store; with a file, read from it when opened and written back on each SetInt.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        static string file;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>Starts from the keys saved in path (none when null or missing), as a device launches.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out var v)) values[line.Substring(0, eq)] = v;
            }
        }

        public static IEnumerable<KeyValuePair<string, int>> All => values;
    }

    public static class Application
    {
        /// <summary>Loads the scene at the end of the current frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        /// <summary>
        /// Only prints the URL, while Unity's OpenURL hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Engine.Out.WriteLine("open " + url);

        public static void Quit()
        {
            Engine.Out.WriteLine("quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tapTarget != null;
        /// <summary>
        /// Always the zero vector here, unlike Unity, which gives the pointer's position in screen
        /// pixels.
        /// </summary>
        public static Vector3 mousePosition => new Vector3();
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Hits the object tapped in this frame while it is active.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // The ray is ignored, unlike Unity, which tests it against the scene's colliders.
            hitInfo = new RaycastHit();
            var target = Engine.tapTarget;
            if (target == null || target.destroyed || !target.activeInHierarchy) return false;
            hitInfo.transform = target.transform;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Ignores the point and returns an empty ray, while Unity's ray starts at the camera and
        /// passes through that screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public override string ToString() => "Rigidbody isKinematic=" + isKinematic + " constraints=" + constraints;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        bool played;
        /// <summary>
        /// Only records the call, while Unity's Play starts the clip's playback.
        /// </summary>
        public void Play() => played = true;
        public override string ToString() => "AudioSource volume=" + Engine.F(volume) + " played=" + played;
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>(StringComparer.Ordinal);
        public void SetBool(string name, bool value) => bools[name] = value;
        public override string ToString() => "Animator" + string.Concat(bools.Select(b => " " + b.Key + "=" + b.Value));
    }

    public class ParticleSystem : Component
    {
        bool played;
        public void Play() => played = true;
        public override string ToString() => "ParticleSystem played=" + played;
    }

    public class Canvas : Behaviour { }

    public class Material { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public override string ToString() => "Text text=" + text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1, 1);
        public override string ToString() => "Image fillAmount=" + Engine.F(fillAmount) + " color=" + color + " enabled=" + enabled;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public override string ToString() => "Button interactable=" + interactable;
    }

    public class Slider : Behaviour
    {
        public float value;
        public override string ToString() => "Slider value=" + Engine.F(value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex };
    }
}
