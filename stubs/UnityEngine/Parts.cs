// Stand-in for the Unity engine's physics, sound, animation, effects and camera components. They
// keep the state that src/ sets and do the little that engine.md lists (a plain physics step,
// clips that last 1 s, an orthographic projection). Plain code written from the callers in src/;
// not used in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;
        public bool detectCollisions = true;

        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force / mass; }

        /// <summary>Pushes away from the centre, less with distance, nothing past the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance > explosionRadius) return;
            explosionPosition.y -= upwardsModifier;
            Vector3 direction = (transform.position - explosionPosition).normalized;
            if (direction.magnitude == 0f) direction = new Vector3(0f, 1f, 0f);
            AddForce(direction * (explosionForce * (1f - distance / explosionRadius)), mode);
        }

        /// <summary>
        /// No gravity and no collisions here, while Unity's Rigidbody falls by default and is
        /// stopped by colliders.
        /// </summary>
        internal void Step(float dt)
        {
            if (isKinematic) return;
            ConstantForce push = GetComponent<ConstantForce>();
            if (push != null) velocity = velocity + push.force * (dt / mass);
            velocity = velocity * Math.Max(0f, 1f - drag * dt);
            transform.position = transform.position + velocity * dt;
        }
    }

    public class ConstantForce : Component
    {
        public Vector3 force;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public bool emitting = true;
    }

    public class ParticleSystem : Component
    {
        internal bool m_Emitting = true;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;
            internal EmissionModule(ParticleSystem system) { m_System = system; }
            public bool enabled { get { return m_System.m_Emitting; } set { m_System.m_Emitting = value; } }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>The effects played with PlayOneShot, with their volumes.</summary>
        internal readonly List<(AudioClip, float)> m_OneShots = new List<(AudioClip, float)>();

        /// <summary>
        /// isPlaying stays true until Stop, while Unity clears it when a clip that does not loop
        /// ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { m_OneShots.Add((clip, volume * volumeScale)); }
    }

    public class AnimationState
    {
        public float normalizedTime;
        public float speed = 1f;
    }

    /// <summary>Clips last 1 s; the playing one advances each frame.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;
        internal string m_PlayingName;

        public AnimationState this[string clip]
        {
            get
            {
                if (!m_States.TryGetValue(clip, out AnimationState state)) m_States[clip] = state = new AnimationState();
                return state;
            }
        }

        /// <summary>
        /// fadeLength is unused: the clip switches at once, where Unity blends over that time.
        /// </summary>
        public void CrossFade(string clip, float fadeLength)
        {
            m_Playing = this[clip];
            m_Playing.normalizedTime = 0f;
            m_PlayingName = clip;
        }

        void Update()
        {
            if (m_Playing != null) m_Playing.normalizedTime += Time.deltaTime * m_Playing.speed;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>An orthographic projection through the camera's position and size.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Camera rotation and rect are unused here, where Unity's result depends on both.
            Vector3 local = position - transform.position;
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(
                Screen.width * (0.5f + local.x / (2f * halfWidth)),
                Screen.height * (0.5f + local.y / (2f * halfHeight)),
                local.z);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight toward the destination while not stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public float radius = 0.5f;
        public bool isStopped;
        Vector3? m_Destination;

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            return true;
        }

        /// <summary>
        /// Moves in a straight line with no path, acceleration or stoppingDistance, unlike Unity's
        /// agent, which follows the NavMesh.
        /// </summary>
        void Update()
        {
            if (isStopped || m_Destination == null) return;
            Vector3 way = m_Destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? m_Destination.Value : transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene s_ActiveScene;

        /// <summary>Called as each scene loads, so the host can build that scene's objects.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }

        public static Scene GetActiveScene() { return s_ActiveScene; }

        internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
    }
}
