// Stand-in for Unity's engine: rendering, animation, audio and camera components that keep their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { public Texture2D texture = new Texture2D(); }
    public class Texture2D : Object { public int width = 100, height = 100; }
    public class AudioClip : Object { }

    public class Renderer : Component { public bool enabled = true; }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The triggers set, in order.</summary>
        public List<string> triggers = new List<string>();
        internal override void ResetClone() { parameters = new Dictionary<string, object>(parameters); triggers = new List<string>(); }
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Animation : Behaviour
    {
        public string played;
        public bool Play(string clip) { played = clip; return true; }
        public bool Play() => Play(played);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public bool enableEmission;
    }

    /// <summary>Records what it was asked to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public static List<string> played = new List<string>();
        public void Play() { isPlaying = true; played.Add(clip?.name); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => played.Add(c?.name);
        /// <summary>
        /// The volume scale is ignored here; Unity scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
    }

    public static class AudioListener { public static float volume = 1f; }

    public class Camera : Behaviour
    {
        static Camera mainCamera;
        /// <summary>
        /// Unity gives null when no enabled camera is tagged MainCamera; this stub instead makes a
        /// "Main Camera" object the first time, and again after that one is destroyed.
        /// </summary>
        public static Camera main => mainCamera ? mainCamera : (mainCamera = new GameObject("Main Camera").AddComponent<Camera>());
        /// <summary>Screen and world share their x/y, so the ray starts at the point and looks into the scene.</summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, -1000f), Vector3.forward);
    }

    public class Canvas : Behaviour { }
}
