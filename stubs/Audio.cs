// Stand-in for Unity's AudioSource: no sound is made; it holds its clip and settings and knows whether it is
// playing (from Play until Stop, while its object is active and it is enabled).
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float level = 1f;

        public AudioClip clip;
        public float pitch = 1f;
        /// <summary>0 is 2D sound, 1 fully 3D.</summary>
        public float spatialBlend;

        [NonSerialized] bool started;

        public float volume
        {
            get { return level; }
            set { level = Mathf.Clamp01(value); }
        }

        /// <summary>Starts the clip; a source without a clip, a disabled one or one on an inactive object does
        /// not play.</summary>
        public void Play()
        {
            started = clip != null && isActiveAndEnabled && !destroyed;
        }

        public void Stop() { started = false; }

        public bool isPlaying { get { return started && isActiveAndEnabled; } }
    }
}
