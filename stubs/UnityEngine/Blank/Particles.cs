// Stand-in for the Unity engine: particle systems and the legacy particle components, as state (no particles are made).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField]
        private bool m_EnableEmission = true;

        public bool enableEmission
        {
            get { return m_EnableEmission; }
            set { m_EnableEmission = value; }
        }

        // Nothing is emitted headless.
        public void Play(bool withChildren)
        {
        }
    }

    // The legacy particle components below are named only by the generated Lua wraps.
    public sealed class ParticleEmitter : Component
    {
    }

    public sealed class ParticleAnimator : Component
    {
    }

    public sealed class ParticleRenderer : Renderer
    {
    }
}
