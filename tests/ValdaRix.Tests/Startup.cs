using System.IO;
using UnityEngine;
using ValdaRix.Battle;
using Xunit;

// The game keeps its state in statics, as it does on the device: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdaRix.Tests
{
    public static class Game
    {
        public static string Start(int seed = 1)
        {
            // A fresh directory per start keeps one test's saved state out of the next.
            string dir = Directory.CreateTempSubdirectory("valdarix-test").FullName;
            Host.Start(dir, seed);
            return dir;
        }

        public static string Scene1(string dir = null)
        {
            // Passing a directory restarts on the state already saved there.
            if (dir == null) dir = Start(); else Host.Start(dir);
            while (!GameManager.Shared) EngineHost.Step();
            EngineHost.Step();
            return dir;
        }
    }
}
