// Stand-in for the microphone device: what it hears is a pure tone that the host sets.
namespace UnityEngine
{
    public static class Microphone
    {
        /// <summary>
        /// The amplitude of what it hears: a quiet voice.
        /// </summary>
        internal const float Level = 0.02f;

        private static AudioClip recorded;
        private static float startTime;

        /// <summary>
        /// The frequency it hears, in Hz; 0 is silence.
        /// </summary>
        public static float tone { get; set; }

        /// <summary>
        /// False for a device that records but delivers no samples, such as one refused to the game.
        /// </summary>
        public static bool delivers { get; set; } = true;

        /// <summary>
        /// Returns a clip that records what the microphone hears from now on.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            End(deviceName);
            recorded = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recorded.recording = true;
            startTime = Time.time;
            return recorded;
        }

        /// <summary>
        /// The count of samples recorded, above 0 as soon as Start returns if the device delivers.
        /// </summary>
        public static int GetPosition(string deviceName)
        {
            return IsRecording(deviceName) && delivers ? 1 + (int)((Time.time - startTime) * recorded.frequency) : 0;
        }

        /// <summary>
        /// Stops recording; the clip reads silent from then on.
        /// </summary>
        public static void End(string deviceName)
        {
            if (recorded != null)
            {
                recorded.recording = false;
            }
        }

        public static bool IsRecording(string deviceName)
        {
            return recorded != null && recorded.recording;
        }
    }
}
