/*
 * Serializable record of one patient's id, name, age and comment, all held as plain strings with
 * no parsing or validation.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CorneaAnalysisModul.CorneaResultUserControls
{
    [DataContract]
    public class PatientInfoData
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string age { get; set; }

        [DataMember]
        public string comment { get; set; }
    }
}
