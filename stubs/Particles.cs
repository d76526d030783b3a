// Stand-in for Unity's legacy particles (ParticleEmitter, EllipsoidParticleEmitter, ParticleRenderer): they
// hold the values the scripts set (emit, sizes, energy, enabled); no particles are made.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        bool on = true;

        public bool emit = true;
        public float maxSize = 1f;
        /// <summary>Longest particle life in seconds.</summary>
        public float maxEnergy = 1f;

        public bool enabled
        {
            get { return on; }
            set { on = value; }
        }
    }

    public class EllipsoidParticleEmitter : ParticleEmitter { }

    public class ParticleRenderer : Renderer { }
}
