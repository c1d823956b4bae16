/*
 * Mixes several WAV files into one 16-bit WAV by reading each input, widening it to a 32-bit
 * channel, summing them in a mixer, and converting the mix back to 16-bit for writing.
 */
using NAudio.Wave;

namespace wavemix
{
    public class WaveFileMixer
    {
        public void MixWavFiles(string[] inputFiles, string outFileName)
        {
            int inputFileCtr = 0;
            int inputFileCount = inputFiles.GetLength(0);
            WaveMixerStream32 mixer = new WaveMixerStream32();
            WaveFileReader[] arrReaders = new WaveFileReader[inputFileCount];
            WaveChannel32[] arrChannels = new WaveChannel32[inputFileCount];
            // With AutoStop, the mixer ends once all inputs are exhausted, so CreateWaveFile
            // reaches an end.
            mixer.AutoStop = true;
            try
            {
                for (inputFileCtr = 0; inputFileCtr < inputFileCount; inputFileCtr++)
                {
                    arrReaders[inputFileCtr] = new WaveFileReader(inputFiles[inputFileCtr]);
                    arrChannels[inputFileCtr] = new WaveChannel32(arrReaders[inputFileCtr]);
                    mixer.AddInputStream(arrChannels[inputFileCtr]);
                }
                mixer.Position = 0;
                Wave32To16Stream wReader16 = new Wave32To16Stream(mixer);
                WaveFileWriter.CreateWaveFile(outFileName, wReader16);
            }
            finally
            {
                // The null check skips slots left empty when opening an earlier file threw.
                foreach (WaveFileReader reader in arrReaders) reader?.Dispose();
            }
        }
    }
}
