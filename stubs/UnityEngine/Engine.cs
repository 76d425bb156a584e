// Stand-in for the rest of the Unity engine that the scripts call: components (Collider, Animation,
// Renderer, Light, audio, UI Text) and the static services (Time, Input, PlayerPrefs, Debug, Random,
// Application, Handheld, SceneManager, RenderSettings). Not Unity: nothing is drawn or heard, and
// what would reach the device is handed to Host.Ask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }
    public class AudioListener : Behaviour { }
    public class Material : Object { }
    public class Light : Behaviour { public float intensity = 1; }

    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        Material[] kept = new Material[0];
        // As in Unity, materials gives a copy and takes one.
        public Material[] materials
        {
            get { return (Material[])kept.Clone(); }
            set { kept = (Material[])value.Clone(); }
        }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
        public static Material skybox;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static string loadedLevelName = "Gameplay";
        public static void LoadLevel(string name) { Host.Ask("LoadLevel " + name); }
        public static void LoadLevelAsync(int index) { Host.Ask("LoadLevelAsync " + index); }
        public static void OpenURL(string url) { Host.Ask("OpenURL " + url); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Host.Ask("Vibrate"); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(int sceneBuildIndex) { Host.Ask("LoadSceneAsync " + sceneBuildIndex); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.EventSystems
{
    // Only a using in the scripts: the namespace needs one type to exist.
    class EventSystem { }
}
