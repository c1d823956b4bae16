/*
 * Mixes every argument but the last into the file named last.
 */
namespace wavemix
{
    public class Program
    {
        static void Main(string[] args)
        {
            new WaveFileMixer().MixWavFiles(args[..^1], args[^1]);
        }
    }
}
