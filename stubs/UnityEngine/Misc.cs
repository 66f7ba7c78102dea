// A plain stand-in of the Unity engine, not the engine: audio that prints what it plays, text,
// renderers without drawing, the camera's projection, screen, time, log, input and levels.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        void Say(string what, AudioClip played) { if (enabled) Console.WriteLine("[audio] " + name + " " + what + " " + (played ? played.name : "-")); }
        public void Play() { Say("play", clip); }
        public void Stop() { Say("stop", clip); }
        public void PlayOneShot(AudioClip played) { Say("one-shot", played); }
        /// <summary>
        /// volumeScale is ignored in this stub and the line printed is the same as for the
        /// one-argument call, unlike Unity, which scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip played, float volumeScale) { Say("one-shot", played); }
    }

    public enum AudioSpeakerMode { Mono, Stereo }

    public static class AudioSettings
    {
        /// <summary>
        /// This stub always reports Stereo, unlike Unity, which reports what the audio driver
        /// supports.
        /// </summary>
        public static AudioSpeakerMode driverCaps { get { return AudioSpeakerMode.Stereo; } }
        public static AudioSpeakerMode speakerMode { get; set; }
    }

    public static class QualitySettings
    {
        static int level = 5;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; Console.WriteLine("[quality] " + index); }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        internal override void Cloned() { material = new Material { color = material.color }; }
    }

    /// <summary>A perspective camera looking along its forward; nothing is drawn.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// Here aspect is read-only and is always the screen's width over its height, unlike Unity,
        /// where a script can also set it.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Live<Camera>()) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        Vector3 ViewDirection(Vector3 screenPoint)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3((2 * screenPoint.x / Screen.width - 1) * tan * aspect, (2 * screenPoint.y / Screen.height - 1) * tan, 1);
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * ViewDirection(position)); }
        /// <summary>The point under the pixel at position.z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (ViewDirection(position) * position.z); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 600;
        /// <summary>
        /// The fullscreen argument is ignored in this stub, unlike Unity, which switches fullscreen
        /// mode by it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>Mouse buttons 0 and 1 are "Fire1" and "Fire2"; downs and ups last one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        static bool[] held = new bool[2], down = new bool[2], up = new bool[2], nextDown = new bool[2], nextUp = new bool[2];
        static bool escapeUp, nextEscapeUp;

        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        /// <summary>
        /// Every name other than "Fire1" reads button 1 here, unlike Unity, which throws an
        /// ArgumentException for a button name that is not set up.
        /// </summary>
        static int Button(string buttonName) { return buttonName == "Fire1" ? 0 : 1; }
        public static bool GetButton(string buttonName) { return held[Button(buttonName)]; }
        public static bool GetButtonDown(string buttonName) { return down[Button(buttonName)]; }
        public static bool GetButtonUp(string buttonName) { return up[Button(buttonName)]; }
        public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && escapeUp; }

        internal static void Queue(int button, bool isDown) { (isDown ? nextDown : nextUp)[button] = true; }
        internal static void QueueEscape() { nextEscapeUp = true; }

        internal static void NextFrame()
        {
            for (int b = 0; b < 2; b++)
            {
                down[b] = nextDown[b];
                up[b] = nextUp[b];
                held[b] = (held[b] || down[b]) && !up[b];
                nextDown[b] = nextUp[b] = false;
            }
            escapeUp = nextEscapeUp;
            nextEscapeUp = false;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        internal static int levelToLoad = -1;
        internal static bool quitting;

        /// <summary>Loads the level at the end of the frame.</summary>
        public static void LoadLevel(int level) { levelToLoad = level; }

        /// <summary>Sends OnApplicationQuit to every live script; then the run ends.</summary>
        public static void Quit()
        {
            if (quitting) return;
            quitting = true;
            foreach (MonoBehaviour script in Engine.Live<MonoBehaviour>()) script.Call("OnApplicationQuit");
        }
    }
}
