/*
 * Declares the AnalyseCorneaPatient class, with a parameterless constructor and an analyseImages
 * method.
 */
namespace CorneaAnalysisModul
{
    public class AnalyseCorneaPatient
    {
        public AnalyseCorneaPatient()
        {
            
        }

        public void analyseImages()
        {

        }
    }
}
