// Stand-in for the Unity engine (headless, no rendering): pictures, animators, sound, camera and physics bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
            new Sprite { texture = texture, rect = rect };
    }

    /// <summary>Plays named states. The host may give a state a length, an event fired when it has played that long and one fired as it starts.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, (float length, Action onEnd, Action onStart)> states = new Dictionary<string, (float, Action, Action)>();
        float playedFor;
        bool ended;

        /// <summary>The state last played (host side, for reading).</summary>
        public string state { get; private set; } = "";

        public void Play(string stateName) { state = stateName; playedFor = 0; ended = false; }
        public void SetBool(string name, bool value) => bools[name] = value;
        // A disabled animator plays no controller: its bools read false, as in Unity.
        public bool GetBool(string name) => enabled && bools.TryGetValue(name, out var v) && v;

        public void AddState(string stateName, float length, Action onEnd, Action onStart = null) => states[stateName] = (length, onEnd, onStart);

        internal void Advance(float deltaTime)
        {
            if (ended || !states.TryGetValue(state, out var s)) return;
            if (playedFor == 0) s.onStart?.Invoke();
            playedFor += deltaTime;
            if (playedFor >= s.length) { ended = true; s.onEnd?.Invoke(); }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool loop, mute;
        public bool isPlaying { get; private set; }
        public void Play() { if (isActiveAndEnabled) isPlaying = true; }
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        internal static readonly List<Camera> all = new List<Camera>();
        public float aspect = 9f / 16;
        public static Camera main => all.Find(c => c.isActiveAndEnabled && c.tag == "MainCamera");
        // Screen and world share one space here.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Behaviour { }

    public class Rigidbody2D : Component
    {
        public float rotation;
    }
}
