/*
 * Tests the mixer on temporary mono 16-bit files of constant level: one checks the output's length
 * and summed samples, the other checks that mismatched rates are rejected.
 */
using System;
using System.IO;
using NAudio.Wave;
using Xunit;

namespace wavemix
{
    public class WaveFileMixerTests
    {
        /// <summary>
        /// Each sample equals level, so every frame holds the same value.
        /// </summary>
        static string Write(int rate, short level, int samples)
        {
            string name = Path.GetTempFileName();
            using (WaveFileWriter writer = new WaveFileWriter(name, new WaveFormat(rate, 16, 1)))
                for (int i = 0; i < samples; i++) writer.WriteSamples(new[] { level }, 0, 1);
            return name;
        }

        [Fact]
        public void MixesToLongestInputAndSumsSamples()
        {
            string outFile = Path.GetTempFileName();
            new WaveFileMixer().MixWavFiles(new[] { Write(8000, 1000, 800), Write(8000, 2000, 400) }, outFile);
            using WaveFileReader reader = new WaveFileReader(outFile);
            // The 400-sample input must not shorten the output.
            Assert.Equal(800, reader.SampleCount);
            // Frames come back as floats scaled to one; times 32768, 1000 plus 2000 gives about
            // 3000.
            Assert.InRange(reader.ReadNextSampleFrame()[0] * 32768f, 2999, 3001);
        }

        [Fact]
        public void RefusesInputsOfDifferentRates()
        {
            string[] inputs = { Write(8000, 1000, 10), Write(16000, 1000, 10) };
            Assert.Throws<ArgumentException>(() => new WaveFileMixer().MixWavFiles(inputs, Path.GetTempFileName()));
            // Opening for sole use fails while a reader still holds the file.
            foreach (string input in inputs) File.OpenWrite(input).Dispose();
        }
    }
}
