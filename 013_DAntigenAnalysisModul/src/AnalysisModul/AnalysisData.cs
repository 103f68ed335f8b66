using System.Runtime.Serialization;

namespace AnalysisModul
{
    /// <summary>
    /// Base of the project data of every module window.
    /// </summary>
    [DataContract]
    public class AnalysisData
    {
        public virtual void setUser(string user)
        {
        }
    }
}
