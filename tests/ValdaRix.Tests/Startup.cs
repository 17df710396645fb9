using System.IO;
using Xunit;

// The game keeps its state in statics, as it does on the device: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdaRix.Tests
{
    public static class Game
    {
        /// <summary>Starts the program the way the host does, with a fresh save folder.</summary>
        public static string Start(int seed = 1)
        {
            string dir = Directory.CreateTempSubdirectory("valdarix-test").FullName;
            Host.Start(dir, seed);
            return dir;
        }
    }
}
