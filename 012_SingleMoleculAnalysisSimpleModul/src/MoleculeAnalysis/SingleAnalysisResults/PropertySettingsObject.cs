/*
 * Holds the tunable parameters for cell detection and histogram calculation, with fixed defaults
 * set in the constructor. Each property setter writes its backing field and then raises
 * SettingsChanged with the whole object, so subscribers re-read the values they need rather than
 * receiving the single changed one. The DisplayName, Category and Description attributes are
 * System.ComponentModel metadata that property browsers such as the WinForms PropertyGrid use to
 * label, group and describe the entries.
 */
using System;
using System.ComponentModel;

namespace SingleMoleculAnalysisSimpleModul.Data_Objects
{
    /// <summary>
    /// Object level which keeps user-defined settings.
    /// </summary>
    public class PropertySettingsObject
    {
        /// <summary>
        /// Will be invoked when property changed.
        /// </summary>
        /// <param name="settings"></param>
        public delegate void SettingsChangedHandler(PropertySettingsObject settings);
        /// <summary>
        /// Raised after every property assignment, even one that stores the value already held;
        /// handlers receive this instance, not the changed value.
        /// </summary>
        public event SettingsChangedHandler SettingsChanged;

        /// <summary>
        /// Assigns the backing fields directly, so building the object never raises
        /// SettingsChanged.
        /// </summary>
        public PropertySettingsObject()
        {
            alpha = 2;
            beta = 6;
            gamma = 1.5;
            delta = 1;
            smallCells = false;
            intensityCutoff = 0.95;
            fitnessThreshold = 0.19;
            overlapThreshold = 0.8;
            histInterval = 100;
        }
        #region Parameters
        /// <summary>
        /// Alpha, Beta, Gamma and Delta share the "Cell Detection" category and the same
        /// description, so only the display name tells them apart in a property browser.
        /// </summary>
        [DisplayName("Alpha")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Active Contour parameter")]
        public double Alpha
        {
            get { return alpha; }
            // The null check skips the call when no handler is attached, because invoking a null
            // event delegate would throw NullReferenceException.
            set { alpha = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        /// <summary>
        /// Semi-User defined interval for histogram generation.
        /// </summary>
        [DisplayName("Interval")]
        [CategoryAttribute("Histogram Calculation")]
        [DescriptionAttribute("Determines interval-setting for histogram calculations")]
        public double HistInterval
        { 
            get { return histInterval; }
            // No range check is made, so zero or negative intervals are stored and announced like
            // any other value.
            set { histInterval = value; if (SettingsChanged != null) SettingsChanged(this); }
        }
        
        [DisplayName("Beta")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Active Contour parameter")]
        public double Beta
        {
            get { return beta; }
            set { beta = value; if (SettingsChanged != null) SettingsChanged(this); }
        }


        [DisplayName("Gamma")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Active Contour parameter")]
        public double Gamma
        {
            get { return gamma; }
            set { gamma = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        [DisplayName("Delta")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Active Contour parameter")]
        public double Delta
        {
            get { return delta; }
            set { delta = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        /// <summary>
        /// SmallCells is the only bool setting; toggling it raises the same event as the numeric
        /// ones.
        /// </summary>
        [DisplayName("Small Cells")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Convolution parameter")]
        public bool SmallCells
        {
            get { return smallCells; }
            set { smallCells = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        /// <summary>
        /// OverlapThreshold, FitnessThreshold and IntensityCutoff start at 0.8, 0.19 and 0.95; none
        /// of the setters clamps values to a range.
        /// </summary>
        [DisplayName("Overlap Threshold")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Convolution parameter")]
        public double OverlapThreshold
        {
            get { return overlapThreshold; }
            set { overlapThreshold = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        [DisplayName("Fitness Threshold")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Convolution parameter")]
        public double FitnessThreshold
        {
            get { return fitnessThreshold; }
            set { fitnessThreshold = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        [DisplayName("Intensity Cutoff")]
        [CategoryAttribute("Cell Detection")]
        [DescriptionAttribute("Convolution parameter")]
        public double IntensityCutoff
        {
            get { return intensityCutoff; }
            set { intensityCutoff = value; if (SettingsChanged != null) SettingsChanged(this); }
        }

        #endregion
        #region privat values
        /// <summary>
        /// The backing fields get their starting values from the constructor rather than from field
        /// initialisers.
        /// </summary>
        double alpha;
        
        double histInterval;
        double beta;
        double gamma;
        double delta;
        
        bool smallCells;
        double overlapThreshold;
        double fitnessThreshold;
        double intensityCutoff;
        #endregion
    }
}
