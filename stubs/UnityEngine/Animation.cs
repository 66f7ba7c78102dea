// A plain stand-in of the Unity engine, not the engine: clips with a length and events, and the
// Animation that plays them. Clips move nothing; their events are sent to the Animation's object.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public List<AnimationEvent> events = new List<AnimationEvent>();
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public float time;
        public float speed = 1;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        public bool playAutomatically;
        bool autoPlayed;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        internal override void Cloned() { states = new Dictionary<string, AnimationState>(); }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState state))
                    states[name] = state = new AnimationState { clip = clips.Find(c => c.name == name) };
                return state;
            }
        }

        public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
        internal IEnumerable<AnimationState> playing { get { return states.Values.Where(s => s.enabled); } }

        /// <summary>Plays the first clip.</summary>
        public bool Play() { return Play(clips[0].name); }

        /// <summary>Plays the named clip from where it stands and stops and rewinds the others.</summary>
        public bool Play(string name)
        {
            foreach (AnimationState other in states.Values.Where(s => s.clip.name != name)) { other.enabled = false; other.time = 0; }
            this[name].enabled = true;
            return true;
        }

        public void Rewind() { foreach (AnimationState state in states.Values) state.time = 0; }

        internal void Advance(float deltaTime)
        {
            if (playAutomatically && !autoPlayed) { autoPlayed = true; Play(); }
            foreach (AnimationState state in playing.ToList())
            {
                float from = state.time;
                state.time += deltaTime * state.speed;
                bool ended = state.time >= state.clip.length;
                foreach (AnimationEvent e in state.clip.events)
                    if (e.time >= from && (e.time < state.time || ended)) gameObject.SendMessage(e.functionName);
                if (ended) { state.enabled = false; state.time = 0; }
            }
        }
    }
}
