// Stand-in for the Unity engine: Animator (parameters, last state, the animation events of its states' clips), legacy Animation and clips, as state (nothing is animated).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Experimental.Director;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        protected RuntimeAnimatorController()
        {
        }
    }

    // A call that a clip makes when its playback passes time (seconds from the clip's start): the method
    // functionName of the scripts on the Animator's game object, with stringParameter when it takes one.
    [Serializable]
    public sealed class AnimationEvent
    {
        [SerializeField]
        private string m_FunctionName;
        [SerializeField]
        private string m_StringParameter;
        [SerializeField]
        private float m_Time;

        public string functionName
        {
            get { return m_FunctionName; }
            set { m_FunctionName = value; }
        }

        public string stringParameter
        {
            get { return m_StringParameter; }
            set { m_StringParameter = value; }
        }

        public float time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }
    }

    // A clip is its name, its length and its events; no keys are loaded. A clip the game makes itself
    // lasts 0 seconds. Declared in a prefab (an Animator's m_Clips) as JSON:
    //   {"m_Name":"OpenDoor","m_Length":0.5,"m_Events":[{"m_Time":0.5,"m_FunctionName":"cbLoadFinished"}]}
    // (an event may add "m_StringParameter":"...").
    public sealed class AnimationClip : Object
    {
        [SerializeField]
        private string m_Name = "";
        [SerializeField]
        private float m_Length;
        [SerializeField]
        private List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public AnimationClip()
        {
        }

        public override string name
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public float length
        {
            get { return m_Length; }
        }

        internal List<AnimationEvent> Events
        {
            get { return m_Events; }
        }

        public void AddEvent(AnimationEvent evt)
        {
            m_Events.Add(evt);
        }
    }

    public struct AnimatorClipInfo
    {
        private AnimationClip m_Clip;

        internal AnimatorClipInfo(AnimationClip clip)
        {
            m_Clip = clip;
        }

        public AnimationClip clip
        {
            get { return m_Clip; }
        }
    }

    public struct AnimatorStateInfo
    {
        private string m_Name;

        internal AnimatorStateInfo(string name)
        {
            m_Name = name;
        }

        // Matches the state's short name or its path in the base layer ("Base Layer.Name").
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(m_Name) || name == null)
            {
                return false;
            }
            return name == m_Name || name == "Base Layer." + m_Name;
        }
    }

    public sealed class AnimatorControllerParameter
    {
    }

    // Keeps the parameters set on it and the last state asked for; states change at once. A state plays
    // the clip of its name from m_Clips (declared with the prefab); with none declared it plays a clip of
    // its own name that lasts 0 seconds and calls nothing. While a declared clip plays, the player loop
    // moves its time on by Time.deltaTime each frame (only while the Animator is enabled and its
    // game object active), and each event is sent with SendMessage to the Animator's game object in the
    // frame its time is reached (an event past the clip's end, at the end). Clips do not loop.
    public sealed class Animator : DirectorPlayer
    {
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        private string m_State = string.Empty;
        private AnimationClip m_StateClip;
        [SerializeField]
        private bool m_ApplyRootMotion;
        [SerializeField]
        private AnimationClip[] m_Clips;
        // The declared clip playing now, its time, its events in time order and how many have been sent.
        private AnimationClip m_Playing;
        private float m_PlayTime;
        private AnimationEvent[] m_PlayEvents;
        private int m_EventsSent;
        private AnimatorClock m_Clock;

        public bool applyRootMotion
        {
            get { return m_ApplyRootMotion; }
            set { m_ApplyRootMotion = value; }
        }

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                AnimatorControllerParameter[] result = new AnimatorControllerParameter[m_Parameters.Count];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = new AnimatorControllerParameter();
                }
                return result;
            }
        }

        public void Play(string stateName)
        {
            m_State = stateName ?? string.Empty;
            m_StateClip = null;
            m_Playing = FindClip(m_State);
            if (m_Playing == null)
            {
                return;
            }
            m_StateClip = m_Playing;
            m_PlayTime = 0f;
            m_EventsSent = 0;
            // In time order; events of the same time in the order they were declared.
            m_PlayEvents = m_Playing.Events.OrderBy(e => e.time).ToArray();
            if (m_Clock == null || m_Clock.m_Destroyed)
            {
                m_Clock = AnimatorClock.Run(this);
            }
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_State);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (m_StateClip == null)
            {
                m_StateClip = new AnimationClip();
                m_StateClip.name = m_State;
            }
            return new AnimatorClipInfo[] { new AnimatorClipInfo(m_StateClip) };
        }

        // Transitions finish at once, so there is never a next clip.
        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[0];
        }

        public void SetTrigger(string name) { Set(name, true); }
        public void SetBool(string name, bool value) { Set(name, value); }
        public void SetInteger(string name, int value) { Set(name, value); }
        public void SetFloat(string name, float value) { Set(name, value); }

        // Moves the float toward the value, covering deltaTime / dampTime of the gap per call.
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            if (dampTime <= 0f)
            {
                Set(name, value);
                return;
            }
            float current = GetFloat(name);
            Set(name, current + (value - current) * Mathf.Clamp01(deltaTime / dampTime));
        }

        public bool GetBool(string name)
        {
            object value;
            return m_Parameters.TryGetValue(name, out value) && value is bool && (bool)value;
        }

        public float GetFloat(string name)
        {
            object value;
            return m_Parameters.TryGetValue(name, out value) && value is float ? (float)value : 0f;
        }

        // Moves the playing clip on by deltaTime and sends the events whose time it reaches.
        public void Update(float deltaTime)
        {
            if (m_Playing == null)
            {
                return;
            }
            AnimationClip clip = m_Playing;
            m_PlayTime = Mathf.Min(m_PlayTime + deltaTime, clip.length);
            while (m_Playing == clip && m_EventsSent < m_PlayEvents.Length
                && Mathf.Min(m_PlayEvents[m_EventsSent].time, clip.length) <= m_PlayTime)
            {
                AnimationEvent e = m_PlayEvents[m_EventsSent++];
                // The receiver may play another state, disable the Animator or destroy the object.
                gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.RequireReceiver);
                if (this == null)
                {
                    return;
                }
            }
        }

        // True while a declared clip still has events to send.
        internal bool Playing
        {
            get { return m_Playing != null && m_EventsSent < m_PlayEvents.Length; }
        }

        private AnimationClip FindClip(string stateName)
        {
            if (m_Clips == null)
            {
                return null;
            }
            foreach (AnimationClip clip in m_Clips)
            {
                if (clip != null && clip.name == stateName)
                {
                    return clip;
                }
            }
            return null;
        }

        private void Set(string name, object value)
        {
            if (name == null)
            {
                return;
            }
            m_Parameters[name] = value;
        }
    }

    // The player loop's turn for one Animator while its clip plays: a script of the loop that is not
    // one of the game object's components, so the game never sees it; it leaves the loop once the clip
    // has sent its events or the Animator is gone.
    internal sealed class AnimatorClock : MonoBehaviour
    {
        private Animator m_Animator;

        internal static AnimatorClock Run(Animator animator)
        {
            AnimatorClock clock = new AnimatorClock();
            clock.m_Animator = animator;
            clock.m_GameObject = animator.gameObject;
            clock.m_Awoken = true;
            clock.m_Started = true;
            PlayerLoop.Register(clock);
            return clock;
        }

        private void Update()
        {
            if (m_Animator == null || !m_Animator.Playing)
            {
                m_Destroyed = true;
                return;
            }
            if (m_Animator.enabled && m_GameObject.IsLive)
            {
                m_Animator.Update(Time.deltaTime);
            }
        }
    }

    public class TrackedReference
    {
    }

    public sealed class AnimationState : TrackedReference
    {
    }

    // Legacy animation: remembers the animation asked for; clips last 0 seconds, so nothing stays playing.
    public sealed class Animation : Behaviour
    {
        [SerializeField]
        private AnimationClip m_Clip;
        private string m_Last;

        public AnimationClip clip
        {
            get { return m_Clip; }
        }

        public bool Play(string animation)
        {
            m_Last = animation;
            return true;
        }

        public void Stop()
        {
            m_Last = null;
        }
    }
}
