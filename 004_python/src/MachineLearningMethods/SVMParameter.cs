/*
 * Holds the settings for training a support vector machine as plain properties, each backed by a
 * private field. The constructor fills in defaults, so a new instance is usable without setting
 * anything. The System.ComponentModel attributes give each property a display name, a shared
 * "Parameter" group and a description for any tool that reads component metadata.
 */
using System.ComponentModel;
namespace MachineLearningMethods
{
    public class SVMParameter
    {

        /// <summary>
        /// Defaults are an RBF kernel, the NU_SVC type, cost 1, nu 0.1, gamma 1 and degree 3.
        /// </summary>
        public SVMParameter()
        {
            Cost = 1;
            Nu = 0.1;
            Gamma = 1;
            Degree = 3;
            Kernel = KernelType.RBF;
            SvmKernelType = SVMType.NU_SVC;
        }


        //########################################################################################### SVM Parameter #########################################################################################################
        [DisplayName("Kernel type:"), Category("Parameter"), Description("The kernel type to use for the SVM.")]
        public KernelType Kernel
        {
            get { return kernel;}
            set { kernel = value; }
        }

        [DisplayName("SVM type:"), Category("Parameter"), Description("The type of SVM to use.")]
        public SVMType SvmKernelType
        {
            get { return svmKernelType; }
            set { svmKernelType = value; }
        }

        /// <summary>
        /// Cost is an int, so only whole-number cost values can be stored; a value such as 0.5
        /// would have to be converted, and it truncates to 0.
        /// </summary>
        [Category("Parameter"), Description("The value of the C (cost) parameter of C-SVC."), DisplayName("Cost:")]
        public int Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        [Category("Parameter"), DisplayName("Nu:"), Description("The value of the nu parameter nu-SVC.")]
        public double Nu
        {
            get { return nu; }
            set { nu = value; }
        }

        [Category("Parameter"), DisplayName("Gamma:"), Description("The value of the gamma parameter in the kernel function.")]
        public double Gamma
        {
            get { return gamma; }
            set { gamma = value; }
        }

        [Category("Parameter"), Description("The degree parameter for the polynomial kernel function."), DisplayName("Degree:")]
        public int Degree
        {
            get { return degree; }
            set { degree = value; }
        }

        //############################################################################################## Fields Of SVM ############################################################################################
        KernelType kernel;
        /// <summary>
        /// The properties only read and write these fields with no checks, so zero, negative or
        /// out-of-range values are stored unchanged.
        /// </summary>
        SVMType svmKernelType;
        int cost;
        double nu;
        double gamma;
        int degree;

        public enum SVMType{
            /// <summary>
            /// Each enum member's Description text matches its own name, which gives it a readable
            /// string through component metadata.
            /// </summary>
            [Description("NU_SVC")]
            NU_SVC,
            [Description("C_SVC")]
            C_SVC
        }

        public enum KernelType{
            [Description("LINEAR")]
            LINEAR,
            [Description("POLY")]
            POLY,
            [Description("SIGMOID")]
            SIGMOID,
            [Description("RBF")]
            RBF
        }
    }

}
