// Stand-in for the game engine (UnityEngine): time, input, screen, levels, saved settings, the log,
// the immediate-mode GUI, and the animation, sound, particle, line and camera components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled time since the start.</summary>
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>
    /// The members number from 0 here, unlike Unity's KeyCode, whose values follow character codes
    /// (A is 97), so casts between KeyCode and int give different numbers.
    /// </summary>
    public enum KeyCode { A, D, X, Z, UpArrow, LeftArrow, RightArrow }

    /// <summary>The host sets keys and the mouse between frames; Down and Up hold for one frame.</summary>
    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

        public static void PressKey(KeyCode key) { down.Add(key); }
        public static void ReleaseKey(KeyCode key) { up.Add(key); }
        public static void PressMouse(int button) { mouseHeld[button] = mouseDown[button] = true; }
        public static void ReleaseMouse(int button)
        {
            mouseHeld[button] = false;
            mouseUp[button] = true;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            Array.Clear(mouseDown, 0, 3);
            Array.Clear(mouseUp, 0, 3);
        }

        internal static void Clear()
        {
            EndFrame();
            Array.Clear(mouseHeld, 0, 3);
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// This returns nothing, unlike Unity, which returns an AsyncOperation to follow the load.
        /// </summary>
        public static void LoadLevelAsync(string name) { Engine.pendingLevel = name; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, unlike Unity, which writes them to disk so they
        /// last between runs.
        /// </summary>
        internal static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class GUILayout
    {
        public static void Label(string text) { Engine.Labels.Add(text); }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
    }

    /// <summary>Keeps its parameters; it has no state machine, so the current state's hash is 0.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
        public bool GetBool(string name) { int v; return parameters.TryGetValue(name, out v) && v != 0; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = 1; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name) hash = hash * 31 + c;
            return hash;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>Every one-shot played, for the host.</summary>
        public List<AudioClip> OneShots = new List<AudioClip>();

        /// <summary>
        /// Nothing is played, so isPlaying stays true until Stop, unlike Unity, where it turns
        /// false by itself once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { OneShots.Add(clip); }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public void Play() { }
        public void Stop() { }
    }

    public class Renderer : Behaviour { }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        /// <summary>A perspective camera: z is the distance in front of it.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
            float x = (position.x / Screen.width * 2 - 1) * halfHeight * Screen.width / Screen.height;
            float y = (position.y / Screen.height * 2 - 1) * halfHeight;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }
    }
}
