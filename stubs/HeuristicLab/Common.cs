// Stand-in for HeuristicLab (heal.heuristiclab.com): HeuristicLab.Common (EventArgs<T>, ContentManager),
// HeuristicLab.Core (PersistenceContentManager, IEngine), HeuristicLab.Parameters (value parameters),
// HeuristicLab.ParallelEngine (ParallelEngine) and HeuristicLab.Random (FastRandom), as far as NanoDetect uses them.
// ContentManager writes .hl files with the BinaryFormatter (gzip when compressed) and reads both kinds back.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace HeuristicLab.Common
{
    public class EventArgs<T> : EventArgs
    {
        public T Value { get; private set; }

        public EventArgs(T value)
        {
            Value = value;
        }
    }

    public abstract class ContentManager
    {
        private static ContentManager instance;

        public static void Initialize(ContentManager manager)
        {
            if (instance != null) throw new InvalidOperationException("ContentManager has already been initialized.");
            instance = manager;
        }

        public static void Save(object content, string filename, bool compressed)
        {
            using (Stream file = File.Create(filename))
            using (Stream stream = compressed ? new GZipStream(file, CompressionMode.Compress) : file)
            {
                new BinaryFormatter().Serialize(stream, content);
            }
        }

        public static object Load(string filename)
        {
            using (Stream file = File.OpenRead(filename))
            {
                bool gzip = file.ReadByte() == 0x1f & file.ReadByte() == 0x8b;
                file.Position = 0;
                using (Stream stream = gzip ? new GZipStream(file, CompressionMode.Decompress) : file)
                {
                    return new BinaryFormatter().Deserialize(stream);
                }
            }
        }
    }
}

namespace HeuristicLab.Core
{
    public class PersistenceContentManager : HeuristicLab.Common.ContentManager
    {
    }

    public interface IEngine
    {
    }
}

namespace HeuristicLab.Parameters
{
    [Serializable]
    public class ValueParameter<T>
    {
        public T Value { get; set; }
    }

    // A parameter whose value is one of ValidValues.
    [Serializable]
    public class ConstrainedValueParameter<T> : ValueParameter<T>
    {
        public List<T> ValidValues { get; private set; }

        public ConstrainedValueParameter(IEnumerable<T> validValues, T value)
        {
            ValidValues = new List<T>(validValues);
            Value = value;
        }
    }
}

namespace HeuristicLab.ParallelEngine
{
    // Runs the algorithm's work; the stand-in algorithms run in the caller's thread.
    public class ParallelEngine : HeuristicLab.Core.IEngine
    {
    }
}

namespace HeuristicLab.Random
{
    // xorshift generator with a fixed seed.
    public class FastRandom
    {
        private ulong state;

        public FastRandom(int seed)
        {
            state = (ulong)seed * 6364136223846793005UL + 1442695040888963407UL;
            if (state == 0) state = 88172645463325252UL;
        }

        public double NextDouble()
        {
            state ^= state << 13;
            state ^= state >> 7;
            state ^= state << 17;
            return (state >> 11) * (1.0 / (1UL << 53));
        }
    }
}
