// Stand-in for Unity's engine loop (not Unity itself). `Host` is not a Unity type: it holds the hooks through
// which the host program (player/, tests/) drives the stand-in: the scene roots, one frame at a time (Step),
// input, screen size, folders, and what was drawn and logged. Also Unity's small static classes: Time,
// Application, QualitySettings, Screen, Random, Debug, plus YieldInstruction, WaitForSeconds, AsyncOperation,
// UnityException and the enums SendMessageOptions and RuntimePlatform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static int assetMode; // > 0 while an asset (prefab) is being built: new GameObjects stay out of the scene

        /// <summary>Screen size in pixels, read by Screen.width/height and the cameras.</summary>
        public static int ScreenWidth = 320, ScreenHeight = 200;
        public static string DataPath = Path.Combine(Path.GetTempPath(), "unity-standin", "data");
        public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
        /// <summary>Folder that Resources.Load reads (the game's Assets/Resources).</summary>
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        /// <summary>Exceptions thrown by game code inside lifecycle calls (Awake, Start, Update, OnGUI, ...), with stack traces.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Every Debug.Log* line; errors start with "Error: ", warnings with "Warning: ".</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>What OnGUI and Graphics.DrawTexture drew in the current frame.</summary>
        public static readonly List<DrawRecord> Draws = new List<DrawRecord>();
        /// <summary>Number of frames run since Reset.</summary>
        public static int Frame { get; private set; }


        /// <summary>Every object of the scene, depth first (activeOnly: inactive objects and their subtrees left out).</summary>
        public static IEnumerable<GameObject> AllObjects(bool activeOnly = false)
        {
            foreach (var r in roots.ToArray())
                if (!r.destroyed)
                    foreach (var g in r.Subtree(activeOnly)) yield return g;
        }

        /// <summary>Empties the scene (no callbacks), time, input, draws, logs, pending work and loaded assets.</summary>
        public static void Reset()
        {
            foreach (var g in AllObjects().ToList())
            {
                g.destroyed = true;
                foreach (var c in g.comps) c.destroyed = true;
            }
            roots.Clear();
            pendingDestroy.Clear();
            routines.Clear();
            Draws.Clear(); Errors.Clear(); Log.Clear();
            Frame = 0; Time.Reset();
            Input.Reset();
            Resources.ClearCache();
            QuitRequested = false;
            GUI.ResetState();
        }

        /// <summary>One frame: time advances, Start (first time) then Update for every active enabled behaviour,
        /// coroutines, OnGUI (Repaint), end-of-frame destroys, then input Down/Up flags are cleared.</summary>
        public static void Step()
        {
            Frame++;
            Time.Advance();
            var behaviours = AllObjects(true).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (Live(b) && !b.started) { b.started = true; Lifecycle.Call(b, "Start"); }
            foreach (var b in behaviours)
                if (Live(b) && b.started) Lifecycle.Call(b, "Update");
            RunRoutines();
            Draws.Clear();
            Event.current.type = EventType.Repaint;
            foreach (var b in behaviours)
                if (Live(b) && b.started) { GUI.ResetState(); Lifecycle.Call(b, "OnGUI"); }
            Event.current.type = EventType.Layout;
            FlushDestroys();
            Input.EndFrame();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabledFlag && b.go.inScene && b.go.activeInHierarchy;

        // Runs the Destroy calls made so far (at the end of each frame).
        static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in list) if (!o.destroyed) o.DestroyNow();
            }
        }

        // ---- input hooks ----
        /// <summary>Mouse position in screen pixels, origin bottom-left (Unity's convention).</summary>
        public static void SetMouse(float x, float y) => Input.mouse = new Vector3(x, y, 0);
        /// <summary>Presses a named button ("Mouse0" = left mouse button = mouse button 0, "Mouse1", "ESC", "LookAt", ...).</summary>
        public static void Press(string button) => Input.Press("b:" + button);
        public static void Release(string button) => Input.Release("b:" + button);
        public static void PressKey(KeyCode key) => Input.Press(Input.KeyName(key));
        public static void ReleaseKey(KeyCode key) => Input.Release(Input.KeyName(key));
        /// <summary>Text typed in the next frame (Input.inputString).</summary>
        public static void Type(string text) => Input.typed += text;
        /// <summary>Sets an axis (e.g. "Wheel").</summary>
        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        // ---- coroutines (methods returning IEnumerator that SendMessage or Start call) ----
        sealed class Routine { public MonoBehaviour owner; public IEnumerator it; public float until; }
        static readonly List<Routine> routines = new List<Routine>();

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.it.MoveNext()) return false;
            }
            catch (Exception e) { Lifecycle.Report(e); return false; }
            r.until = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : float.NegativeInfinity;
            return true;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { routines.Remove(r); continue; }
                if (Time.time >= r.until && !Advance(r)) routines.Remove(r);
            }
        }
    }

    // Awake/OnEnable/Start/Update/OnGUI/OnDisable/OnDestroy calls, by reflection (any access level, base classes too).
    static class Lifecycle
    {
        internal static object InvokeRaw(MethodInfo m, object target, object[] args) =>
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Host.Errors.Add(e.ToString());
            Debug.LogError(e.ToString());
        }

        static readonly Dictionary<(Type, string), MethodInfo> noArg = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!noArg.TryGetValue(key, out var m))
                noArg[key] = m = Messages.Methods(key.Item1, name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) return;
            try
            {
                if (InvokeRaw(m, b, null) is IEnumerator routine) Host.StartRoutine(b, routine);
            }
            catch (Exception e) { Report(e); }
        }

        // Awake the first time, then OnEnable if enabled.
        internal static void Activate(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabledFlag && !b.destroyed && b.go.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.go == null || !b.go.inScene || !b.go.activeInHierarchy) return;
            if (b.enabledFlag) Activate(b);
            else if (b.awoken) Call(b, "OnDisable");
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject g) => g.comps.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();

        // Runs `change`, then Awake/OnEnable/OnDisable for the objects under g whose "active in the scene" state changed.
        internal static void ChangeActivation(GameObject g, Action change, bool enterScene = false)
        {
            var nodes = g.Subtree().ToList();
            var before = nodes.Select(n => n.inScene && n.activeInHierarchy).ToArray();
            change();
            if (enterScene) foreach (var n in nodes) n.inScene = true;
            for (int i = 0; i < nodes.Count; i++)
            {
                var n = nodes[i];
                bool after = n.inScene && n.activeInHierarchy && !n.destroyed;
                if (after && !before[i])
                {
                    foreach (var b in Behaviours(n)) if (n.activeInHierarchy) Activate(b);
                }
                else if (!after && before[i])
                {
                    foreach (var b in Behaviours(n)) if (b.awoken && b.enabledFlag) Call(b, "OnDisable");
                }
            }
        }

        internal static void EnterScene(GameObject root) => ChangeActivation(root, () => Host.roots.Add(root), true);

        internal static void DestroyGameObject(GameObject g)
        {
            if (g.destroyed) return;
            var nodes = g.Subtree().ToList();
            foreach (var n in nodes)
                if (n.inScene && n.activeInHierarchy)
                    foreach (var b in Behaviours(n)) if (b.awoken && b.enabledFlag) Call(b, "OnDisable");
            foreach (var n in nodes)
                foreach (var b in Behaviours(n)) if (b.awoken) Call(b, "OnDestroy");
            var p = g.tf.parentTf;
            if (p != null) p.children.Remove(g.tf); else Host.roots.Remove(g);
            foreach (var n in nodes)
            {
                n.destroyed = true;
                foreach (var c in n.comps) c.destroyed = true;
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
            if (c is MonoBehaviour b && b.awoken)
            {
                if (b.enabledFlag && b.go.inScene && b.go.activeInHierarchy) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            c.go.comps.Remove(c);
            c.destroyed = true;
        }
    }

    public sealed class Time
    {
        public const float FixedStep = 1f / 40f;
        static float scale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        internal static float unscaledTime { get; private set; }
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
        internal static void Advance()
        {
            deltaTime = FixedStep * scale;
            time += deltaTime;
            unscaledTime += FixedStep;
        }
        internal static void Reset() { deltaTime = 0; time = 0; unscaledTime = 0; scale = 1f; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public sealed class Application
    {
        static string Dir(string p) { Directory.CreateDirectory(p); return p; }
        public static string dataPath => Dir(Host.DataPath);
        public static string persistentDataPath => Dir(Host.PersistentDataPath);
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() => Host.QuitRequested = true;
    }

    public sealed class QualitySettings : Object
    {
        public static int vSyncCount { get; set; }
    }

    public sealed class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
        public static bool showCursor { get; set; } = true;
    }

    public sealed class Random
    {
        static System.Random rng = new System.Random();
        public static int seed { set => rng = new System.Random(value); }
        public static float value => (float)rng.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public sealed class Debug
    {
        public static void Log(object message) => Write("", message, false);
        public static void LogWarning(object message) => Write("Warning: ", message, false);
        public static void LogError(object message) => Write("Error: ", message, true);
        // Every line is kept in Host.Log; errors also go to standard error.
        static void Write(string prefix, object message, bool error)
        {
            string line = prefix + (message?.ToString() ?? "Null");
            lock (Host.Log) Host.Log.Add(line);
            if (error) Console.Error.WriteLine(line);
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class UnityException : Exception { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
    }
}
