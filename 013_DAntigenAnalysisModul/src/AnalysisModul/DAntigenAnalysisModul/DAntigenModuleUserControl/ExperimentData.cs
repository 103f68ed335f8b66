/*
 * Plain settable record for one experiment: an identifier, its name, a file list held as one
 * string, and a comment.
 */
namespace SingleMoleculeAnalysisModul.DAntigenModuleUserControl
{
    public class ExperimentData
    {
        #region properties
        public string id { get; set; }

        public string experimentName { get; set; }

        public string listOfFiles { get; set; }

        public string comment { get; set; }
        #endregion
    }
}
