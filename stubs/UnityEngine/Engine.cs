// Stand-in for the Unity engine: the frame loop, scenes, coroutines, time, input, resources and logging.
// Host is the part that the Unity player plays: example/ and the tests drive the game through it.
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
        public const float FrameTime = 0.02f;
        internal static List<Transform> roots = new List<Transform>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static AsyncOperation pendingLoad;
        internal static bool tapPending, mouseDown;
        internal static int frameCount;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The builders of the scenes, by name.</summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>Every object in the scene, in hierarchy order.</summary>
        public static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(Component.Descendants);

        public static void LoadScene(string name)
        {
            foreach (var root in roots.ToList().Where(r => !r.gameObject.keep)) Object.Destroy(root.gameObject);
            Scenes[name]();
        }

        /// <summary>A tap: the mouse button is down in the next frame.</summary>
        public static void Tap() => tapPending = true;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        public static void Step()
        {
            frameCount++;
            mouseDown = tapPending;
            tapPending = false;
            var live = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started && b.awoken)) { b.started = true; Call(b, "Start"); }
            foreach (var name in new[] { "FixedUpdate", "Update" })
                foreach (var b in live.Where(b => b.started && Alive(b))) Call(b, name);
            foreach (var co in coroutines.ToList())
            {
                if (!Alive(co.owner)) coroutines.Remove(co);
                else if (Time.time >= co.resumeAt - 0.0001f)
                {
                    try { co.Advance(); }
                    catch (Exception e) { coroutines.Remove(co); Debug.LogError(e); }
                }
            }
            if (pendingLoad != null && pendingLoad.allowSceneActivation)
            {
                var scene = pendingLoad.sceneName;
                pendingLoad = null;
                LoadScene(scene);
            }
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Destroys every object, kept ones too, and forgets resources, time and saved prefs.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToList()) Object.Destroy(root.gameObject);
            coroutines.Clear();
            Resources.assets.Clear();
            pendingLoad = null;
            tapPending = mouseDown = false;
            frameCount = 0;
            PlayerPrefs.values = null;
        }

        /// <summary>Calls a script's method by name, private ones too, as the engine does.</summary>
        internal static void Call(MonoBehaviour target, string name, object arg = null)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            var ps = m.GetParameters();
            try
            {
                m.Invoke(target, ps.Length == 0 ? null : new[] { arg == null ? null : Convert.ChangeType(arg, ps[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds of game time, unlike Unity, where deltaTime
        /// follows the real frame time.
        /// </summary>
        public static float deltaTime => Host.FrameTime;
        public static float time => Host.frameCount * Host.FrameTime;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1080 by 1920, unlike Unity, which reports the real display or
        /// window.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public static class Debug
    {
        static void Write(string kind, object message) =>
            Console.Error.WriteLine(kind + (message?.ToString() ?? "Null").Replace("\r", "\\r").Replace("\n", "\\n"));
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("warning: ", message);
        public static void LogError(object message) => Write("error: ", message);
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Registers a prefab or sprite; a prefab leaves the scene and its scripts don't run.</summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                Host.roots.Remove(go.transform);
                go.asset = true;
            }
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var a) ? a as T : null;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;

        internal void Advance()
        {
            if (!routine.MoveNext()) { Host.coroutines.Remove(this); return; }
            resumeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : Host.FrameTime);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene comes on the first frame where allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.pendingLoad = new AsyncOperation { sceneName = sceneName };
    }
}
