using System;
using System.Windows.Forms;
using SingleMoleculAnalysisSimpleModul.Data_Objects;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Edits a copy of the detection settings of one sample in a property grid.
    /// </summary>
    public partial class Settings_Editor : Form
    {
        public PropertySettingsObject newObject;

        public Settings_Editor(PropertySettingsObject settings)
        {
            InitializeComponent();
            newObject = new PropertySettingsObject();
            newObject.Alpha = settings.Alpha;
            newObject.Beta = settings.Beta;
            newObject.Gamma = settings.Gamma;
            newObject.Delta = settings.Delta;
            newObject.SmallCells = settings.SmallCells;
            newObject.OverlapThreshold = settings.OverlapThreshold;
            newObject.FitnessThreshold = settings.FitnessThreshold;
            newObject.IntensityCutoff = settings.IntensityCutoff;
            newObject.HistInterval = settings.HistInterval;
            settings_propertyGrid.SelectedObject = newObject;
        }
    }
}
