using System;
using System.Runtime.Serialization;

namespace SingleMoleculeAnalysisSimpleModul
{
    /// <summary>
    /// Project data of the Antigen D analysis window: only its name is kept.
    /// </summary>
    [DataContract]
    public class DataSaver : AnalysisModul.AnalysisData
    {
        [DataMember]
        public String name { get; set; }

        public DataSaver()
        {
        }
    }
}
