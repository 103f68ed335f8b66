/*
 * Parameter class with no settings, only a parameterless constructor.
 */
namespace MachineLearningMethods
{
    public class MLLearningParameter
    {
        public MLLearningParameter()
        {
            
        }
    }

}
