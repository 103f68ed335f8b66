/*
 * Holds neural network settings: the number of hidden layers, the decay used to regularise
 * training, and the node count of the first hidden layer. The constructor sets 1 layer, a decay of
 * 1.0 and 10 nodes. The System.ComponentModel attributes label and group these properties for a
 * property editor. The setters store any value, so the 0 to 2 layer range and the decay range in
 * the descriptions are not enforced here.
 */
using System.ComponentModel;
namespace MachineLearningMethods
{
    public class NNParameter
    {
        public NNParameter()
        {
            HiddenLayers = 1;
            Decay = 1.0;
            NodesHiddenLayer = 10;
        }

        [Description("The number of hidden layers for the neural network (0, 1, or 2)"),Category("Parameter"),DisplayName("Hidden layers:")]
        public int HiddenLayers
        {
            get { return hiddenLayers; }
            set { hiddenLayers = value; }
        }

        [DisplayName("Decay:"), Category("Parameter"), Description("The decay parameter for the training phase of the neural network. This parameter determines the strengh of regularization and should be set to a value between 0.001 (weak regularization) to 100 (very strong regularization). The correct value should be determined via cross-validation.")]
        public double Decay
        {
            get { return decay;}
            set { decay = value; }
        }

        [DisplayName("Nodes in first hidden layer:"),Category("Parameter"),Description("The number of nodes in the first hidden layer. This value is not used if the number of hidden layers is zero.")]
        public int NodesHiddenLayer
        {
            get { return nodesHiddenLayer; }
            set { nodesHiddenLayer = value; }
        }

        /// <summary>
        /// Backing fields, initialised only through the properties in the constructor.
        /// </summary>
        int hiddenLayers;
        double decay;
        int nodesHiddenLayer;
    }

}
