// Stand-in for the Unity engine's AudioSource: plays to no speaker, but its spectrum can be read.
using System;
using System.Numerics;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>
        /// The magnitude spectrum of the latest 2N samples that the source plays (N = samples.Length),
        /// N bins from 0 to half the clip's frequency, a pure tone of amplitude A centred on a bin
        /// reading A/2 there. Blank clips and nothing playing read 0.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            Array.Clear(samples);
            if (!isPlaying || clip == null || !clip.recording || Microphone.tone <= 0f)
            {
                return;
            }
            int count = samples.Length * 2;
            double end = Microphone.GetPosition(null);
            var signal = new double[count];
            for (int i = 0; i < count; i++)
            {
                signal[i] = Microphone.Level * Math.Sin(2 * Math.PI * Microphone.tone * (end - count + i) / clip.frequency);
            }
            Complex[] spectrum = FftSharp.FFT.Forward(signal);
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (float)(spectrum[i].Magnitude / count);
            }
        }
    }
}
