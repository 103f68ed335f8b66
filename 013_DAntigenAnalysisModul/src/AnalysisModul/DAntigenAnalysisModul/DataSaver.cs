/*
 * Data contract extending AnalysisData that carries an ImageDataSaver, serialized through its byte
 * map, together with a name.
 */
using System;
using System.Runtime.Serialization;
using AnalysisModul;
using DAntigenAnalysisModule.DAntigenModuleUserControl;
namespace SingleMoleculeAnalysisModul
{
    [DataContract]
    public class DataSaver : AnalysisModul.AnalysisData
    {
        [DataMember]
        public DAntigenAnalysisModule.DAntigenModuleUserControl.ImageDataSaver imageSaver { get; set; }

        [DataMember]
        public String name { get; set; }




    }
}
