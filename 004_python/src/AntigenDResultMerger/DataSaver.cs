using System.Runtime.Serialization;
using AnalysisModul;

namespace AntigenDResultMerger
{
    /// <summary>
    /// Project data of the result merger window. The window keeps no data in the project
    /// (its result files are loaded again by the user), so this only marks the window for the project file.
    /// </summary>
    [DataContract]
    public class DataSaver : AnalysisData
    {
    }
}
