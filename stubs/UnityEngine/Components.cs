// Stand-in for the Unity engine (not the real engine), written for this project:
// Animator with host-given clip events, renderers and sprites, audio, camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    // An animation event: when `state` has played `time` seconds, `method` is sent to the object.
    public class ClipEvent
    {
        public string state;
        public float time;
        public string method;
        public object value;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        public List<ClipEvent> events = new();   // shared by clones
        public string defaultState;              // played on Awake
        public float speed { get; set; } = 1;
        public AnimatorUpdateMode updateMode { get; set; }
        string current;
        float stateTime;
        int plays;
        List<ClipEvent> fired = new();

        public Animator On(string state, float time, string method, object value = null)
        {
            events.Add(new ClipEvent { state = state, time = time, method = method, value = value });
            return this;
        }

        public void Play(string stateName)
        {
            current = stateName;
            stateTime = 0;
            fired.Clear();
            plays++;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(current);
        // The host's view of the state playing (the screen shows it).
        public string currentState => current;

        bool enabledBefore;

        internal override void OnAwake() { if (defaultState != null && current == null) Play(defaultState); }
        // Enabled again (or its object activated again), it starts over from its default state.
        internal override void OnEnabled() { if (enabledBefore) Play(defaultState ?? current); enabledBefore = true; }
        internal override void AfterClone() { current = null; stateTime = 0; fired = new List<ClipEvent>(); enabledBefore = false; }

        // Called once a frame by the engine: advance the state, fire the events it has reached.
        internal void Advance()
        {
            if (current == null) return;
            stateTime += (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
            int serial = plays;
            foreach (var e in events.Where(e => e.state == current).OrderBy(e => e.time).ToList())
            {
                if (plays != serial || destroyed || !enabled || !go.activeInHierarchy) break;
                if (e.time > stateTime || fired.Contains(e)) continue;
                fired.Add(e);
                if (e.value != null) go.SendMessage(e.method, e.value); else go.SendMessage(e.method);
            }
        }
    }

    public class Animation : Behaviour { }

    public class Sprite : Object
    {
        public Vector2 size = Vector2.one;
        internal Sprite() { }
    }

    public class Renderer : Component
    {
        internal bool seen; // was inside the camera view at the last check
        public bool enabled { get; set; } = true;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        internal override void AfterClone() => seen = false;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = sprite == null ? Vector2.zero : sprite.size;
                return new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y), 0));
            }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; } = 1;
        internal AudioClip() { }
    }

    // Play records the clip in Host.PlayedClips when the source is enabled and active.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool playOnAwake = true;

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            Host.PlayedClips.Add(clip);
        }

        internal override void OnEnabled() { if (playOnAwake) Play(); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main =>
            Engine.LiveComponents<Camera>().FirstOrDefault(c => c.enabled && !c.destroyed && c.tag == "MainCamera");
    }
}
