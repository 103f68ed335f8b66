/*
 * Holds ensemble-modelling results for data-contract serialization: three integer-keyed result
 * maps, a default confidence value and machine-learning parameters.
 */
using MachineLearningMethods;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace StemCellDifferentiationAnalysisModul
{
    [DataContract]
    public class EnsembleModellingData
    {
        [DataMember]
        public Dictionary<int, string[]> coverageResults = new Dictionary<int, string[]>();
        [DataMember]
        public Dictionary<int, double> coverageResultsMaps = new Dictionary<int, double>();
        [DataMember]
        public Dictionary<int, double> accuracyResultsMaps = new Dictionary<int, double>();
        /// <summary>
        /// The initializer runs only when the object is built with new; data-contract
        /// deserialization skips initializers, so the value then is whatever was stored, or 0 if
        /// absent.
        /// </summary>
        [DataMember]
        public int defaultConfidence = 80;
        [DataMember]
        public MLParam myParameters = new MLParam();
    }
}
