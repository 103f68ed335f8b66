/*
 * Serializable summary of averaged statistics over several evaluated results: average density and
 * cell counts, per-class counts and percentages, chart bucket values, and the names of the images
 * included. Every figure, counts included, is held as a string, so formatting happens before
 * storing and any consumer must parse the values back.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CorneaAnalysisModul.CorneaResultUserControls
{
    [DataContract]
    public class StatisticDataSaver
    {
        #region number of evalutated images

        /// <summary>
        /// Count of evaluated results as text. evaluatedImageNames lists the images themselves, but
        /// nothing here keeps the two consistent.
        /// </summary>
        [DataMember]
        public string evalutatedResults { get; set; }

        #endregion evaluated images

        #region avg chart attributes

        [DataMember]
        public string avgCellDensity { get; set; }

        [DataMember]
        public string avgCellsDetected { get; set; }

        [DataMember]
        public string avgCellsSelected { get; set; }

        [DataMember]
        public string quadrNr { get; set; }

        [DataMember]
        public string pentNr { get; set; }

        [DataMember]
        public string hexNr { get; set; }

        [DataMember]
        public string heptNr { get; set; }

        [DataMember]
        public string otherNr { get; set; }

        [DataMember]
        public string cellfreeNr { get; set; }

        [DataMember]
        public string quadrPerc { get; set; }

        [DataMember]
        public string pentPerc { get; set; }

        [DataMember]
        public string hexPerc { get; set; }

        [DataMember]
        public string heptPerc { get; set; }

        [DataMember]
        public string otherPerc { get; set; }

        [DataMember]
        public string cellfreePerc { get; set; }

        /// <summary>
        /// These bucket names match the int bucket counts in ResultDataSaver, but here the values
        /// are text.
        /// </summary>
        [DataMember]
        public string _24to28 { get; set; }

        [DataMember]
        public string _8to12 { get; set; }

        [DataMember]
        public string _12to16 { get; set; }

        [DataMember]
        public string _16to20 { get; set; }

        [DataMember]
        public string _20to24 { get; set; }

        [DataMember]
        public string _bigger28Smaller8 { get; set; }

        [DataMember]
        public List<string> evaluatedImageNames { get; set; }

        #endregion avg chart attributes
    }
}
