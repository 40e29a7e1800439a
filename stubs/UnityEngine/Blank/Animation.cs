// Stand-in for the Unity engine: Animator (parameters and last state), legacy Animation and clips, as state (nothing is animated).
using System.Collections.Generic;
using UnityEngine.Experimental.Director;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        protected RuntimeAnimatorController()
        {
        }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public string stringParameter { get; set; }
        public float time { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        private readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public AnimationClip()
        {
        }

        // No keys are loaded, so a clip lasts 0 seconds.
        public float length
        {
            get { return 0f; }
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
        public string name { get; set; }
    }

    // Keeps the parameters set on it and the last state asked for; states change at once, and each
    // state plays a clip of its own name that lasts 0 seconds.
    public sealed class Animator : DirectorPlayer
    {
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        private readonly List<string> m_ParameterOrder = new List<string>();
        private string m_State = string.Empty;
        private AnimationClip m_StateClip;
        [SerializeField]
        private bool m_ApplyRootMotion;
        [SerializeField]
        private float m_Speed = 1f;

        public bool applyRootMotion
        {
            get { return m_ApplyRootMotion; }
            set { m_ApplyRootMotion = value; }
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                AnimatorControllerParameter[] result = new AnimatorControllerParameter[m_ParameterOrder.Count];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = new AnimatorControllerParameter { name = m_ParameterOrder[i] };
                }
                return result;
            }
        }

        public void Play(string stateName)
        {
            m_State = stateName ?? string.Empty;
            m_StateClip = null;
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
        public void ResetTrigger(string name) { Set(name, false); }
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

        public int GetInteger(string name)
        {
            object value;
            return m_Parameters.TryGetValue(name, out value) && value is int ? (int)value : 0;
        }

        public float GetFloat(string name)
        {
            object value;
            return m_Parameters.TryGetValue(name, out value) && value is float ? (float)value : 0f;
        }

        public void Update(float deltaTime)
        {
        }

        private void Set(string name, object value)
        {
            if (name == null)
            {
                return;
            }
            if (!m_Parameters.ContainsKey(name))
            {
                m_ParameterOrder.Add(name);
            }
            m_Parameters[name] = value;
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
            set { m_Clip = value; }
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
