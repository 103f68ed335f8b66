/*
 * Carries an analysis result for data-contract serialization, adding image data and a
 * string-to-integer prediction map to what AnalysisData already holds.
 */
using AnalysisModul;
using StemCellDifferentiationAnalysisModel.StemCellDifferentiationUserControls;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace StemCellDifferentiationAnalysisModul
{
    [DataContract]
    public class DataSaver : AnalysisData
    {
        [DataMember]
        public ImageDataSaver imageSaver { get; set; }
        [DataMember]
        public Dictionary<string, int> prediction { get; set; }
    }
}
