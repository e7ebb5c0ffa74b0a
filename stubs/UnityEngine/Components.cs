// Stand-in for Unity's built-in components and assets (UnityEngine). Rendering, sound, particles and
// sensors are not rebuilt: each holds the state that src/ sets and prints it for the example's `look`.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { }
    public class Texture : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class Gyroscope { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public override string ToString() => "renderer " + (enabled ? "on" : "off") + " " + material?.name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("play " + clip?.name);
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public override string ToString() => "emit " + emit;
    }

    public class Light : Component
    {
        public Color color = new Color(1, 1, 1);
        public override string ToString() => "light " + color;
    }

    public class GUIText : Component
    {
        public string text;
        public override string ToString() => "text " + text;
    }

    public class TextMesh : Component
    {
        public string text;
        public override string ToString() => "text " + text;
    }

    // Placed as Unity places it: its transform's position is a fraction of the screen, plus the inset.
    public class GUITexture : Component
    {
        public Rect pixelInset;
        public bool HitTest(Vector2 screenPosition)
        {
            var p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float worldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public enum WrapMode { Default, Loop }
    public enum QueueMode { CompleteOthers }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public float speed = 1;
        internal string name;
        internal float length, time;
    }

    // One state plays at a time (cross-fades are not blended); queued states follow when it completes.
    public class Animation : Component
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        readonly Queue<AnimationState> queued = new Queue<AnimationState>();
        AnimationState playing;

        // The scene's blank placeholder for a clip of that length; the first one is the default clip.
        public void AddClip(string name, float length) => states.Add(new AnimationState { name = name, length = length });

        public AnimationState this[string name] => states.Find(s => s.name == name);
        public bool isPlaying => playing != null;

        public void Play() => Play(states[0].name);

        public void Play(string name)
        {
            queued.Clear();
            playing = this[name];
            playing.time = 0;
        }

        public void CrossFade(string name, float fadeLength = 0.3f)
        {
            queued.Clear();
            if (playing == this[name]) return;
            playing = this[name];
            playing.time = 0;
        }

        public void CrossFadeQueued(string name, float fadeLength, QueueMode queue)
        {
            if (playing == null) Play(name);
            else queued.Enqueue(this[name]);
        }

        public void Stop()
        {
            queued.Clear();
            playing = null;
        }

        internal void Advance(float deltaTime)
        {
            if (playing == null) return;
            playing.time += deltaTime * playing.speed;
            if (playing.wrapMode == WrapMode.Loop || playing.time < playing.length) return;
            playing = queued.Count > 0 ? queued.Dequeue() : null;
            if (playing != null) playing.time = 0;
        }

        public override string ToString() => "animation " + (playing?.name ?? "none");
    }
}
