using Lanrorel.Core;
using Lanrorel.EventSystem;
using UnityEngine;

namespace Lanrorel.Utiliy
{
    /// <summary>
    /// Playback of the recorded clip goes through this object's AudioSource, so one must be
    /// present.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class MicrophoneInput : MonoBehaviour
    {
        public AudioClip c;
        private string deviceName;
        private int minFreq;
        private int maxFreq;
        private string device = string.Empty;

        void Awake()
        {
            // Subscribing in Awake means recording follows every state entered after this object
            // wakes, until OnDestroy unsubscribes it.
            LanrorelEventSystem.Instance.AddEventListener<EnterGameStateEvent>(OnEnterGameStateEvent);
        }

        void Start()
        {
        }

        void Update()
        {

        }

        public void StartRecording()
        {
            // Looping 300-second clip at 48000 Hz: recording wraps and overwrites itself rather
            // than stopping when full.
            c = Microphone.Start(device, true, 300, 48000);
            GetComponent<AudioSource>().clip = c;
            // Blocks until the microphone has written its first samples, so playback starts on
            // recorded audio, but for at most a second, since a device may deliver none.
            float giveUpTime = Time.realtimeSinceStartup + 1f;
            while (!(Microphone.GetPosition(device) > 0) && Time.realtimeSinceStartup < giveUpTime) { }
            GetComponent<AudioSource>().Play();
        }

        /// <summary>
        /// Any state other than Running stops the microphone.
        /// </summary>
        public void OnEnterGameStateEvent(EnterGameStateEvent evt)
        {
            if (evt.gameState == GameStateTypeEnum.Running)
            {
                StartRecording();
            }
            else
            {
                StopRecording();
            }
        }

        public void StopRecording()
        {
            Microphone.End(device);
        }

        void OnDestroy()
        {
            LanrorelEventSystem.Instance.RemoveEventListener<EnterGameStateEvent>(OnEnterGameStateEvent);
        }
    }
}
