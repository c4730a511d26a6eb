// Plain stand-in for the Unity engine (not Unity): clips, sources, the DSP clock and the spectrum.
using System;
using System.Numerics;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace UnityEngine
{
    public enum FFTWindow
    {
        BlackmanHarris
    }

    public static class AudioSettings
    {
        // Seconds of audio played since the program began; it never resets.
        public static double dspTime { get; internal set; }
        /// <summary>
        /// Fixed at 48000 in this stub; Unity reports the rate its audio output actually runs at.
        /// </summary>
        public static int outputSampleRate => 48000;
    }

    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
            return true;
        }

        internal float Sample(long index, int channel)
        {
            return index >= 0 && index < samples ? data[index * channels + channel] : 0f;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double playedAt = double.NaN;

        public void Play()
        {
            playedAt = AudioSettings.dspTime;
        }

        // |bin k| / n of the windowed 2n samples before the play position.
        public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
        {
            var spectrum = new float[numSamples];
            if (clip == null || double.IsNaN(playedAt))
            {
                return spectrum;
            }
            if (channel >= clip.channels)
            {
                channel = 0;
            }
            // Unity requires numSamples to be a power of two from 64 to 8192 and reports an error
            // otherwise; this stub has no such check, ignores the window argument and reads the
            // clip's samples directly rather than the source's output.
            int n = 2 * numSamples;
            long position = (long)((AudioSettings.dspTime - playedAt) * clip.frequency);
            double[] weights = Window.BlackmanHarris(n);
            var samples = new Complex[n];
            for (int i = 0; i < n; i++)
            {
                samples[i] = new Complex(clip.Sample(position - n + i, channel) * weights[i], 0.0);
            }
            Fourier.Forward(samples, FourierOptions.Matlab);
            for (int k = 0; k < numSamples; k++)
            {
                spectrum[k] = (float)(samples[k].Magnitude / numSamples);
            }
            return spectrum;
        }
    }
}
