/*
 * Holds the neighbour count for a k-nearest-neighbour classifier and sets its default to 3. The
 * System.ComponentModel attributes give it a label, help text and category in a property editor.
 * The setter keeps any integer, including zero or negative values.
 */
using System.ComponentModel;

namespace MachineLearningMethods
{
    public class KNNParameter
    {
        public KNNParameter()
        {
            KValue = 3;
        }

        //########################################################################################## KNN Parameter Functions ############################################################################################
        [DisplayName("K:"), Description("The number of nearest neighbours to consider for classification."), Category("Parameter")]
        public int KValue
        {
            get { return kValue; }
            set { kValue = value; }
        }

        //########################################################################################## Variables for KNN ##################################################################################################
        int kValue;
    }

}
