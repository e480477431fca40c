// Stand-in for the Unity engine's services (UnityEngine): time, saved settings, resources, the
// application, screen, input, logging and audio. Values that only the engine sets are set through
// EngineHost.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Scaled by timeScale, as are timeSinceLevelLoad, Invoke and delayed Destroy.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Resources
    {
        /// <summary>The prefab that the host added under the path, else a blank placeholder named after its last part.</summary>
        public static Object Load(string path)
        {
            if (EngineHost.prefabs.TryGetValue(path, out var prefab))
                return prefab;
            return EngineHost.MakeAsset(new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
        }

        public static void UnloadUnusedAssets() { }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
            EngineHost.openedURL = url;
        }

        /// <summary>Builds the scene of that index; objects kept by DontDestroyOnLoad stay.</summary>
        public static void LoadLevel(int index)
        {
            foreach (var gameObject in EngineHost.objects.ToArray())
                if (!gameObject.removed && !gameObject.transform.root.gameObject.kept)
                    gameObject.Remove();
            Time.timeSinceLevelLoad = 0;
            EngineHost.Build(EngineHost.scenes[index]);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>Plain: one world unit is one pixel.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static bool mouseDown, mouseUp;
        internal static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => touches.Length;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public sealed class WaitForEndOfFrame { }
}
