// Stand-in for the Unity engine (UnityEngine): physics, animation, audio, cameras and rendering.
// Unity does not run here; nothing is drawn or heard. This plain replacement keeps only what the
// game's scripts call, with box bounds for colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        internal void Box(out Vector3 min, out Vector3 max)
        {
            // The box ignores rotation and stays axis-aligned, while in Unity a BoxCollider turns
            // with its transform and a CharacterController is a capsule.
            Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale);
            Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            min = c - half;
            max = c + half;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        // Moves by speed per second on the ground plane; the y speed is ignored.
        public bool SimpleMove(Vector3 speed)
        {
            // Unity's SimpleMove also applies gravity, stops at colliders and returns whether it
            // is grounded; here nothing blocks it and the result is always true.
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform { get { return collider.transform; } }
    }

    public struct LayerMask
    {
        public int value;

        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { LayerMask m; m.value = value; return m; }
        /// <summary>
        /// Other layers give an empty string, while Unity returns the name set for them in the
        /// project's layer settings.
        /// </summary>
        public static string LayerToName(int layer) { return layer >= 0 && layer < builtIn.Length ? builtIn[layer] : ""; }
    }

    public static class Physics
    {
        static List<Collider> Active()
        {
            List<Collider> found = Host.SceneComponents<Collider>();
            found.RemoveAll(c => !c.enabled || !c.gameObject.activeInHierarchy);
            return found;
        }

        // Nearest hit along the ray among the active colliders of the layers in the mask.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Active())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min, max;
                c.Box(out min, out max);
                float enter = float.MinValue, exit = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3; i++)
                {
                    float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
                    float v = i == 0 ? d.x : i == 1 ? d.y : d.z;
                    float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
                    float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                    if (Math.Abs(v) < 1e-6f)
                    {
                        if (o < lo || o > hi) miss = true;
                        continue;
                    }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (miss || enter > exit || enter < 0 || enter > maxDistance || enter >= best) continue;
                best = enter;
                hitInfo.point = origin + d * enter;
                hitInfo.distance = enter;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }

        // Sends OnTriggerEnter / OnTriggerExit to both objects when two colliders, at least one a
        // trigger, start or stop overlapping.
        internal static void UpdateTriggers(HashSet<KeyValuePair<Collider, Collider>> touching)
        {
            List<Collider> all = Active();
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Unity sends these messages only when one of the pair has a Rigidbody; this
                    // stub needs none.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject) continue;
                    Vector3 amin, amax, bmin, bmax;
                    a.Box(out amin, out amax);
                    b.Box(out bmin, out bmax);
                    if (amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z)
                    {
                        now.Add(new KeyValuePair<Collider, Collider>(a, b));
                    }
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in now)
            {
                if (touching.Contains(pair)) continue;
                Host.Trigger(pair.Key, "OnTriggerEnter", pair.Value);
                Host.Trigger(pair.Value, "OnTriggerEnter", pair.Key);
            }
            foreach (KeyValuePair<Collider, Collider> pair in touching)
            {
                if (now.Contains(pair) || pair.Key == null || pair.Value == null) continue;
                if (!all.Contains(pair.Key) || !all.Contains(pair.Value)) continue;
                Host.Trigger(pair.Key, "OnTriggerExit", pair.Value);
                Host.Trigger(pair.Value, "OnTriggerExit", pair.Key);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state == name; }
    }

    // Keeps the state it was told to play and its parameters; nothing is animated.
    public class Animator : Behaviour
    {
        public float speed = 1;
        public bool applyRootMotion;
        [SerializeField] string state = "";
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// The state changes at once and IsName needs the exact string; Unity reports the new state
        /// only after the animator updates.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info;
            info.state = state;
            return info;
        }
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing; keeps whether it was told to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;

        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// isPlaying stays true until Stop, even with no clip; in Unity it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        bool playing = true;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class Camera : Behaviour
    {
        // The enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in Host.SceneComponents<Camera>())
                {
                    if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;

    }

    public class Renderer : Component
    {
        Material own;

        // The renderer's own material, made on first use.
        public Material material
        {
            get
            {
                // Unity copies the shared material here; this stub makes a fresh white one.
                if (own == null) own = new Material();
                return own;
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
