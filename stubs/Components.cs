// Stand-in of Unity's camera, physics, animator, audio and sprite components: a plain replacement
// written from how the game's scripts use them, not Unity itself.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic, 100 pixels a unit around the centre of a 1280x720 screen, following the camera.</summary>
    public class Camera : Behaviour
    {
        const float unit = 100f, centreX = 640f, centreY = 360f;
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>()) if (c.enabled) return c;
                return null;
            }
        }
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3((p.x - transform.position.x) * unit + centreX, (p.y - transform.position.y) * unit + centreY, p.z - transform.position.z);
        public Ray ScreenPointToRay(Vector3 s) => new Ray { origin = new Vector3((s.x - centreX) / unit + transform.position.x, (s.y - centreY) / unit + transform.position.y, transform.position.z) };
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>Scene data: a box of this size around the object's position.</summary>
    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest active object whose box holds the ray's x and y.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 p = box.transform.position;
                if (box.enabled && System.Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= box.size.y / 2 && p.z < best)
                {
                    best = p.z;
                    hit.transform = box.transform;
                }
            }
            return hit.transform != null;
        }
    }

    /// <summary>States by name; a bool or trigger names its state. A state's events call a method on the object's behaviours as its time passes.</summary>
    public class Animator : Behaviour
    {
        /// <summary>Stand-in members: the scene's states and their animation events.</summary>
        public string defaultState;
        public Dictionary<string, List<(float time, string method)>> events = new Dictionary<string, List<(float, string)>>();
        public string state;
        float stateTime;

        public void AddEvent(string stateName, float time, string method)
        {
            if (!events.ContainsKey(stateName)) events[stateName] = new List<(float, string)>();
            events[stateName].Add((time, method));
        }
        public void SetBool(string name, bool value) { if (value) Play(name); }
        public void SetTrigger(string name) => Play(name);
        public void Play(string stateName) { state = stateName; stateTime = 0; }

        internal void Step(float dt)
        {
            string s = state;
            float from = stateTime;
            stateTime += dt;
            if (s == null || !events.TryGetValue(s, out var list)) return;
            foreach (var (t, method) in list.ToArray())
                if (t >= from && t < stateTime && state == s)
                    foreach (var c in gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && gameObject.Live) Engine.Send(mb, method);
        }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        /// <summary>Stand-in member: whether Play was called; no sound is made.</summary>
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }
}
