// Stand-in for the Unity engine (UnityEngine): cameras, materials, renderers, particles, text, sound
// and the animator, only what the game's scripts call. Nothing is drawn or heard: each keeps only its
// state. It is not the engine; see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic view of 1280 by 720 pixels, 20 pixels to a unit, centred on the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 20f, HalfWidth = 640f, HalfHeight = 360f;

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x * PixelsPerUnit + HalfWidth, d.y * PixelsPerUnit + HalfHeight, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.position + new Vector3((p.x - HalfWidth) / PixelsPerUnit, (p.y - HalfHeight) / PixelsPerUnit, p.z);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name)
        {
            float value;
            floats.TryGetValue(name, out value);
            return value;
        }
    }

    public class SkinnedMeshRenderer : Component
    {
        Material ownMaterial;

        /// <summary>
        /// This renderer's own material, made on first use.
        /// </summary>
        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void PlayDelayed(float delay) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int hash) { shortNameHash = hash; }

        public int shortNameHash { get; private set; }
    }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>
    /// Keeps its parameters and its current state; Play changes the state, calling the behaviours'
    /// OnStateExit and OnStateEnter, and each step calls their OnStateUpdate.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        AnimatorStateInfo state;
        bool hasState;

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name) hash = unchecked(hash * 31 + c);
            return hash;
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }

        public bool GetBool(string name)
        {
            bool value;
            parameters.TryGetValue(name, out value);
            return value;
        }

        /// <summary>
        /// What the animator controller asset would hold: a behaviour on its states.
        /// </summary>
        public void AddBehaviour(StateMachineBehaviour behaviour) { behaviours.Add(behaviour); }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            return behaviours.FindAll(b => b is T).ConvertAll(b => (T)b).ToArray();
        }

        public void Play(string stateName)
        {
            if (hasState)
                foreach (StateMachineBehaviour b in behaviours) b.OnStateExit(this, state, 0);
            state = new AnimatorStateInfo(StringToHash(stateName));
            hasState = true;
            foreach (StateMachineBehaviour b in behaviours) b.OnStateEnter(this, state, 0);
        }

        void FixedUpdate()
        {
            if (!hasState) return;
            foreach (StateMachineBehaviour b in behaviours) b.OnStateUpdate(this, state, 0);
        }
    }
}
