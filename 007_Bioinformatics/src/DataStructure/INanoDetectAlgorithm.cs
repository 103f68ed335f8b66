/*
 * Contract for algorithms that analyze CompositeData and convert results.
 */
using Bioinformatics;

namespace DataStructure
{
    public interface INanoDetectAlgorithm
    {
        CompositeData Analyze(CompositeData parameters);

        object CompositeDataToResult(CompositeData result);
    }
}
