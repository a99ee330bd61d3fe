using System;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using NVorbis;

namespace SpaceshipDuel
{
    /// <summary>
    /// An Ogg Vorbis file decoded completely into a SoundEffect (16-bit PCM, sample rate and
    /// channels as stored in the file).
    /// </summary>
    public class OggSong
    {
        private SoundEffect effect;

        public SoundEffect Effect
        {
            get { return effect; }
        }

        public OggSong(string fileName)
        {
            // Windows paths (.\Content\Sounds\...) are mapped onto this platform's separator.
            string path = fileName.Replace('\\', Path.DirectorySeparatorChar);

            using (VorbisReader vorbis = new VorbisReader(path))
            {
                float[] samples = new float[vorbis.TotalSamples * vorbis.Channels];
                int count = 0, read;
                while (count < samples.Length && (read = vorbis.ReadSamples(samples, count, samples.Length - count)) > 0)
                    count += read;

                byte[] pcm = new byte[count * 2];
                for (int i = 0; i < count; i++)
                {
                    short value = (short)(Math.Max(-1f, Math.Min(1f, samples[i])) * short.MaxValue);
                    pcm[i * 2] = (byte)value;
                    pcm[i * 2 + 1] = (byte)(value >> 8);
                }

                effect = new SoundEffect(pcm, vorbis.SampleRate, vorbis.Channels == 1 ? AudioChannels.Mono : AudioChannels.Stereo);
            }
        }
    }
}
