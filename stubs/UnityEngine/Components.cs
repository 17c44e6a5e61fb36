// Stand-in for the Unity engine's built-in components and assets; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float time;
        public float length;
        public bool enabled;
    }

    /// <summary>Clips by name with a length; time only moves when the caller moves it.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public void AddClip(string name, float length) { states[name] = new AnimationState { name = name, length = length }; }
        /// <summary>
        /// A missing name throws KeyNotFoundException here; Unity returns null.
        /// </summary>
        public AnimationState this[string name] { get { return states[name]; } }

        /// <summary>
        /// An unknown name throws here, whereas Unity's Play returns false.
        /// </summary>
        public bool Play(string name)
        {
            states[name].time = 0f;
            playing = name;
            return true;
        }

        /// <summary>
        /// Does nothing; Unity's Sample applies the current animation state at once.
        /// </summary>
        public void Sample() { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    /// <summary>A blank placeholder: a name and a texture size.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// rect and pivot are ignored here; Unity keeps both.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(string name) { this.name = name; }
        public void SetFloat(string property, float value) { floats[property] = value; }
        public float GetFloat(string property) { return floats.TryGetValue(property, out float v) ? v : 0f; }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public float duration;
        public float startLifetime;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true for good; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    /// <summary>Downloads file:// and http(s) URLs in the background.</summary>
    public class WWW : IDisposable
    {
        readonly Task<byte[]> download;
        readonly HttpClient client;

        public WWW(string url)
        {
            download = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : (client = new HttpClient()).GetByteArrayAsync(url);
        }

        /// <summary>Releases the connection; a download still running is cancelled.</summary>
        public void Dispose() { client?.Dispose(); }

        public bool isDone { get { return download.IsCompleted; } }
        public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }
        public byte[] bytes { get { return download.Status == TaskStatus.RanToCompletion ? download.Result : new byte[0]; } }

        /// <summary>Width and height read from the PNG header; 8 by 8 when the data is no PNG.</summary>
        public Texture2D texture
        {
            get
            {
                byte[] b = bytes;
                bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                return png ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) : new Texture2D(8, 8);
            }
        }
    }
}
