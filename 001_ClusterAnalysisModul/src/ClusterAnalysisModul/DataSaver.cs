/*
 * Analysis data that serializes the image store and a name as data-contract members.
 */
using System.Runtime.Serialization;

namespace ClusterAnalysisModul
{
    [DataContract]
    public class DataSaver : AnalysisModul.AnalysisData
    {
        [DataMember]
        public ClusterAnalysisModul.ClusterUserControls.ImageDataSaver imageSaver { get; set; }

        [DataMember]
        public string name { get; set; }

    }
}
