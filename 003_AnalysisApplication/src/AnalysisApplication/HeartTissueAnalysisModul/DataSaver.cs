/*
 * Data contract that adds a serializable ImageDataSaver image store and a name string to
 * AnalysisData.
 */
using HeartTissueAnalysisModul.HeartTissueUserControls;
using AnalysisModul;
using System.Runtime.Serialization;

namespace HeartTissueAnalysisModul
{
    [DataContract]
    public
    class DataSaver:AnalysisData
    {

        [DataMember]
    public  ImageDataSaver imageSaver { get; set; }


        [DataMember]
        public string name { get; set; }
    }
}
