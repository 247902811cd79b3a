// Stand-in for the Unity engine's static services: application, screen, input, time, GUI, prefs,
// layers, log and random numbers. Only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public enum ScaleMode { StretchToFill }

    public enum EventType { Repaint }

    public static class Application
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.level = name;

        public static void OpenURL(string url) => Engine.Print("url: " + url);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.Quitted = true;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 480;
        public static int height { get; internal set; } = 800;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;

        public static bool GetMouseButton(int button) => button == 0 && Engine.held;

        public static Vector3 mousePosition => Engine.mouse;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log: " + message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        /// <summary>
        /// Nothing is written in this stub, and values live only in the ints dictionary, whereas
        /// Unity stores them on disk.
        /// </summary>
        public static void Save() { }
    }

    public struct LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default", "Fish", "FishMeo", "FishMuc", "Bom" };

        public static string LayerToName(int layer) => layer >= 0 && layer < layers.Count ? layers[layer] : "";

        public static int NameToLayer(string layerName) => layers.IndexOf(layerName);
    }

    public class Event
    {
        public static Event current { get; } = new Event();
        /// <summary>
        /// The type is always Repaint in this stub, whereas Unity's current event also takes
        /// layout, mouse and key types.
        /// </summary>
        public EventType type => EventType.Repaint;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
        public static int depth { get; set; }

        /// <summary>Records the texture's name and its rect on screen, through GUI.matrix.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
            var m = matrix;
            Engine.Draws.Add(image?.name + " " + new Rect(position.x * m.scale.x + m.translation.x, position.y * m.scale.y + m.translation.y,
                position.width * m.scale.x, position.height * m.scale.y));
        }

        /// <summary>
        /// The scaleMode and alphaBlend arguments are ignored here, whereas Unity applies them.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image);
    }

    public static class Random
    {
        internal static System.Random source = new System.Random(0);

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => source.Next(min, max);

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(source.Next() / (double)(int.MaxValue - 1));
    }
}
