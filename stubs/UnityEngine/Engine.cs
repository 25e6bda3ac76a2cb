// Stand-in for the Unity engine's player loop (not Unity's code): loads the scenes that the
// example host builds, runs Awake, Start and Update, Invoke and coroutines on scaled time,
// Destroy at the end of a frame, and the contacts and taps that the host reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Real time of one frame, in seconds.</summary>
        const double FrameTime = 0.02;
        const double Epsilon = 1e-6;

        /// <summary>Where print, the ad stand-ins and the scene loads write their lines.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Builders of the scenes by build index; each makes its objects and sets their fields.</summary>
        public static Action[] Scenes = new Action[0];
        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static int sceneIndex;
        internal static double clock;
        internal static int? pendingLoad;
        internal static GameObject tapTarget;
        static GameObject nextTap;
        static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour script, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)>();
        static readonly List<(GameObject obj, GameObject other)> contacts = new List<(GameObject, GameObject)>();

        /// <summary>Every object of the loaded scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Destroys the loaded scene and loads scene <paramref name="index"/>, then runs Awake.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); contacts.Clear();
            tapTarget = nextTap = null;
            pendingLoad = null;
            clock = 0;
            sceneIndex = index;
            Out.WriteLine("scene " + index);
            loading = true;
            try { Scenes[index](); } finally { loading = false; }
            Awaken(objects.ToList());
        }

        /// <summary>Runs one frame: Start, OnTriggerStay, Update, due Invokes and coroutines, then the frame's end.</summary>
        public static void Frame()
        {
            double step = FrameTime * Time.timeScale;
            Time.deltaTime = (float)step;
            clock += step;
            tapTarget = nextTap;
            nextTap = null;
            var scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var s in scripts)
                if (Runs(s) && !s.started) { s.started = true; Send(s, "Start"); }
            foreach (var (obj, other) in contacts.ToList())
                if (obj.activeInHierarchy && other.activeInHierarchy && contacts.Contains((obj, other)))
                    SendAll(obj, "OnTriggerStay", other.GetComponent<Collider>());
            foreach (var s in scripts)
                if (s.started && Runs(s)) Send(s, "Update");
            foreach (var call in invokes.Where(i => i.due <= clock + Epsilon).OrderBy(i => i.due).ToList())
                if (invokes.Remove(call)) Send(call.script, call.method);
            foreach (var r in routines.Where(r => r.due <= clock + Epsilon).ToList())
                if (routines.Remove(r)) Step(r.script, r.routine);
            EndFrame();
        }

        /// <summary>Runs frames for that much real time, or until the game quits.</summary>
        public static void Wait(double seconds)
        {
            for (long n = (long)Math.Round(seconds / FrameTime); n > 0 && !QuitRequested; n--) Frame();
        }

        /// <summary>The frame's end: due destroys, then a scene load that was asked for.</summary>
        public static void EndFrame()
        {
            foreach (var d in destroys.Where(d => d.due <= clock + Epsilon).ToList())
                if (destroys.Remove(d)) Remove(d.obj);
            tapTarget = null;
            if (pendingLoad is int index) Load(index);
        }

        public static void Enter(GameObject obj, GameObject other)
        {
            contacts.Add((obj, other));
            SendAll(obj, "OnTriggerEnter", other.GetComponent<Collider>());
        }

        public static void Exit(GameObject obj, GameObject other)
        {
            contacts.Remove((obj, other));
            SendAll(obj, "OnTriggerExit", other.GetComponent<Collider>());
        }

        public static void Hit(GameObject obj, GameObject other) =>
            SendAll(obj, "OnCollisionEnter", new Collision { gameObject = other });

        /// <summary>The mouse button goes down over <paramref name="obj"/> in the next frame.</summary>
        public static void Tap(GameObject obj) => nextTap = obj;

        /// <summary>Calls a script's method by name, whatever its access, printing what it throws.</summary>
        public static void Send(Component script, string method, params object[] args)
        {
            var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return;
            try { m.Invoke(script, args); }
            catch (TargetInvocationException e) { Report(script, method, e.InnerException); }
        }

        static void Report(Component script, string method, Exception e) =>
            Out.WriteLine("exception in " + script.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message);

        static void SendAll(GameObject obj, string method, object arg)
        {
            foreach (var s in obj.GetComponents<MonoBehaviour>()) Send(s, method, arg);
        }

        static bool Runs(MonoBehaviour s) => s.enabled && !s.gameObject.destroyed && s.gameObject.activeInHierarchy;

        static void Awaken(List<GameObject> list)
        {
            foreach (var o in list)
                if (!o.destroyed && o.activeInHierarchy)
                    foreach (var s in o.GetComponents<MonoBehaviour>())
                        if (!s.awoken) { s.awoken = true; Send(s, "Awake"); }
        }

        internal static void Activated(GameObject obj)
        {
            if (!loading && objects.Contains(obj)) Awaken(objects.Where(o => o.IsUnder(obj)).ToList());
        }

        internal static void Invoke(MonoBehaviour script, string method, float delay) =>
            invokes.Add((script, method, clock + delay));

        internal static void Step(MonoBehaviour script, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((script, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
            }
            catch (Exception e) { Report(script, "StartCoroutine", e); }
        }

        internal static void Destroy(GameObject obj, float delay) => destroys.Add((obj, clock + delay));

        static void Remove(GameObject root)
        {
            foreach (var o in objects.Where(o => o.IsUnder(root)).ToList()) { o.destroyed = true; objects.Remove(o); }
            invokes.RemoveAll(i => i.script.gameObject.destroyed);
            routines.RemoveAll(r => r.script.gameObject.destroyed);
            contacts.RemoveAll(c => c.obj.destroyed || c.other.destroyed);
        }

        internal static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
