// The host's part of the Unity engine stand-in: what the engine does around the scripts. It runs
// frames (Start, Update, LateUpdate, due Invokes, coroutines at frame end, due Destroys), keeps the
// prefabs under their Resources paths and the scene builders for Application.LoadLevel, sets the
// platform, screen and input, and resets everything for a test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<(double due, GameObject target)> destroys = new List<(double, GameObject)>();
        internal static readonly List<(double due, (MonoBehaviour owner, string method) call)> invokes = new List<(double, (MonoBehaviour, string))>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static double clock;
        static bool loading;

        static EngineHost() => Reset();

        /// <summary>The last address that Application.OpenURL opened.</summary>
        public static string openedURL { get; internal set; }

        /// <summary>Runs one frame of that many unscaled seconds.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            clock += Time.deltaTime;
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            bool Runs(MonoBehaviour script) => !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
            foreach (var script in scripts)
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    script.Receive("Start", null);
                }
            foreach (var message in new[] { "Update", "LateUpdate" })
                foreach (var script in scripts)
                    if (script.started && Runs(script))
                        script.Receive(message, null);
            foreach (var (owner, method) in Due(invokes))
                if (owner)
                    owner.Receive(method, null);
            foreach (var coroutine in coroutines.ToList())
                if (!coroutine.owner || !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            foreach (var target in Due(destroys))
                if (target)
                    target.Remove();
            Input.mouseDown = Input.mouseUp = false;
        }

        /// <summary>Runs frames of 0.02 s until that many unscaled seconds have passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
                Frame();
        }

        /// <summary>Builds the objects of a scene, then wakes them as a scene load does.</summary>
        internal static void Build(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var gameObject in objects.ToList())
                if (gameObject.transform.parent == null)
                    Awake(gameObject);
        }

        public static void AddScene(int index, Action build) => scenes[index] = build;

        /// <summary>Keeps the built object under the path for Resources.Load; it stays out of the scene.</summary>
        public static void AddPrefab(string path, Func<GameObject> build)
        {
            loading = true;
            try { prefabs[path] = MakeAsset(build()); }
            finally { loading = false; }
        }

        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>The mouse position; down and up hold for the next frame only.</summary>
        public static void SetMouse(Vector3 position, bool down = false, bool up = false)
        {
            Input.mousePosition = position;
            Input.mouseDown = down;
            Input.mouseUp = up;
        }

        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        public static void Reset()
        {
            objects.Clear();
            prefabs.Clear();
            scenes.Clear();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            clock = 0;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.timeSinceLevelLoad = Time.deltaTime = 0;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            SetPlatform(RuntimePlatform.WindowsPlayer);
            SetScreen(1280, 720);
            SetMouse(Vector3.zero);
            SetTouches();
            openedURL = null;
        }

        internal static void Later<T>(List<(double due, T item)> list, T item, float delay) => list.Add((clock + delay, item));

        static List<T> Due<T>(List<(double due, T item)> list)
        {
            var due = list.Where(entry => entry.due <= clock + 1e-4).Select(entry => entry.item).ToList();
            list.RemoveAll(entry => entry.due <= clock + 1e-4);
            return due;
        }

        /// <summary>Calls Awake once on each script of the object and its children, while they are active in the scene.</summary>
        internal static void Awake(GameObject gameObject)
        {
            if (loading || gameObject.asset || gameObject.removed || !gameObject.activeInHierarchy)
                return;
            foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!script.awoken)
                {
                    script.awoken = true;
                    script.Receive("Awake", null);
                }
            foreach (var child in gameObject.transform.children.ToList())
                Awake(child.gameObject);
        }

        internal static GameObject MakeAsset(GameObject gameObject)
        {
            gameObject.asset = true;
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children)
                MakeAsset(child.gameObject);
            return gameObject;
        }
    }
}
