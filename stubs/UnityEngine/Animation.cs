// A stand-in for the engine's legacy Animation (UnityEngine): clips that play, queue and end on scaled
// time, with only the members that the game's scripts call. Nothing is posed or drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default,
        Once,
        Loop
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public enum QueueMode
    {
        CompleteOthers,
        PlayNow
    }

    // The host sets the length in seconds.
    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public WrapMode wrapMode = WrapMode.Once;
        public float speed = 1f;
        internal AnimationClip clip;
        internal float time;
        internal bool fresh;
    }

    public class Animation : Behaviour
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private List<AnimationState> playing = new List<AnimationState>();
        private List<AnimationState> queue = new List<AnimationState>();

        public AnimationState this[string name]
        {
            get { return states[name]; }
        }

        public bool isPlaying
        {
            get { return playing.Count > 0; }
        }

        // The clip that started last among those that play, for the host's screen.
        internal string clipName
        {
            get { return playing.Count > 0 ? playing[playing.Count - 1].clip.name : null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { clip = clip };
        }

        // Stops the others and drops the queue; a clip that plays already goes on where it is.
        public bool Play(string animation)
        {
            AnimationState state = states[animation];
            bool wasPlaying = playing.Contains(state);
            Stop();
            playing.Add(state);
            if (!wasPlaying)
                Start(state);
            return true;
        }

        public bool Play(string animation, PlayMode mode)
        {
            return Play(animation);
        }

        public void PlayQueued(string animation)
        {
            PlayQueued(animation, QueueMode.CompleteOthers);
        }

        public void PlayQueued(string animation, QueueMode queue)
        {
            AnimationState state = states[animation];
            if (queue == QueueMode.PlayNow || !isPlaying)
            {
                playing.Remove(state);
                playing.Add(state);
                Start(state);
            }
            else
            {
                this.queue.Add(state);
            }
        }

        public void Stop()
        {
            playing.Clear();
            queue.Clear();
        }

        private static void Start(AnimationState state)
        {
            state.time = 0f;
            state.fresh = true;
        }

        // A Once clip ends after length / speed seconds of scaled time, then the next queued clip starts.
        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in playing.ToList())
            {
                if (state.fresh)
                {
                    state.fresh = false;
                    continue;
                }
                state.time += deltaTime * state.speed;
                if (state.wrapMode != WrapMode.Loop && state.time >= state.clip.length - 1e-4f)
                    playing.Remove(state);
            }
            if (playing.Count == 0 && queue.Count > 0)
            {
                AnimationState next = queue[0];
                queue.RemoveAt(0);
                playing.Add(next);
                Start(next);
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            Animation copy = (Animation)base.CloneFor(owner);
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, wrapMode = s.Value.wrapMode, speed = s.Value.speed });
            copy.playing = new List<AnimationState>();
            copy.queue = new List<AnimationState>();
            return copy;
        }
    }
}
