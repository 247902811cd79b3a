// Stand-in for the Unity engine's built-in components and assets. Art and sound are named blank
// placeholders; Texture2D holds real pixels. Audio is the device stand-in: it prints what it plays.
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public enum TextureFormat { ARGB32 }

    /// <summary>Pixels start clear; coordinates outside the texture repeat, as with Unity's default wrap mode.</summary>
    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// format and mipmap are ignored here, unlike Unity.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        public int width { get; }
        public int height { get; }

        public Color GetPixel(int x, int y) => pixels[Index(x, y)];

        public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;

        /// <summary>
        /// Does nothing here; in Unity it uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        int Index(int x, int y) => (y % height + height) % height * width + (x % width + width) % width;
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component { }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector3 size = new Vector3(1, 1, 0);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Camera : Component
    {
        public float aspect = 1f;
        public float orthographicSize = 5f;

        /// <summary>The camera of the active object tagged MainCamera.</summary>
        public static Camera main =>
            Engine.objects.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

        public void Render() => Engine.Draws.Add("render " + gameObject.name);
    }

    public class AudioListener : Component
    {
        public static bool pause { get; set; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        bool muted;

        public bool mute
        {
            get => muted;
            set
            {
                if (value != muted) Engine.Print("sound: " + (value ? "mute " : "unmute ") + clip?.name);
                muted = value;
            }
        }

        public void Play() => Sound("play ");

        public void Stop() => Sound("stop ");

        public void Pause() => Sound("pause ");

        void Sound(string what)
        {
            if (!mute && !AudioListener.pause) Engine.Print("sound: " + what + clip?.name);
        }

        /// <summary>
        /// position is ignored here; Unity plays the clip from a temporary object at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (!AudioListener.pause) Engine.Print("sound: " + clip?.name);
        }
    }
}
