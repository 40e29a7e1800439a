// Stand-in for the Unity engine: audio clips, sources and the listener, as state (no sound is played).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);

        public delegate void PCMSetPositionCallback(int position);

        [SerializeField]
        internal float m_Length;

        private AudioClip()
        {
        }

        // Seconds of sound; a clip with no samples loaded lasts 0.
        public float length
        {
            get { return m_Length; }
        }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip m_Clip;
        [SerializeField]
        private float m_Volume = 1f;
        [SerializeField]
        private float m_Pitch = 1f;
        [SerializeField]
        private bool m_Loop;
        [SerializeField]
        private float m_MinDistance = 1f;
        [SerializeField]
        private float m_MaxDistance = 500f;
        private bool m_Playing;
        private bool m_Paused;
        private float m_PlayStart;
        private float m_PlayedBeforePause;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public float minDistance
        {
            get { return m_MinDistance; }
            set { m_MinDistance = value; }
        }

        public float maxDistance
        {
            get { return m_MaxDistance; }
            set { m_MaxDistance = value; }
        }

        // Playing from Play until the clip's length has passed at the source's pitch, or for ever when looping.
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || m_Clip == null)
                {
                    return false;
                }
                if (m_Loop)
                {
                    return true;
                }
                // The time played here follows Time.time, so it speeds up, slows down or stops
                // with Time.timeScale, unlike Unity, whose audio keeps playing in real time. Pitch
                // scales it by its magnitude, so a clip of 2 seconds at pitch 2 or -2 counts as
                // done after 1 second.
                float played = m_PlayedBeforePause + (Time.time - m_PlayStart) * Mathf.Abs(m_Pitch);
                return played < m_Clip.length;
            }
        }

        public void Play()
        {
            m_Playing = m_Clip != null;
            m_Paused = false;
            m_PlayStart = Time.time;
            m_PlayedBeforePause = 0f;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
        }

        public void Pause()
        {
            if (m_Playing && !m_Paused)
            {
                m_PlayedBeforePause += (Time.time - m_PlayStart) * Mathf.Abs(m_Pitch);
                m_Paused = true;
            }
        }

        // A one-shot sound does not change what the source itself is playing.
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
