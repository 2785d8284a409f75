// Stand-in for the Unity engine's AudioClip: a clip holds no samples, it is blank or records the microphone.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int frequency { get; private set; }

        /// <summary>
        /// Set while the microphone records into this clip.
        /// </summary>
        internal bool recording;

        /// <summary>
        /// A blank clip: missing art is a blank placeholder.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, frequency = frequency };
        }
    }
}
