/*
 * Bundles the arguments of an import run into one object of public fields, so they can be passed
 * to a background worker as a single argument.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SingleMoleculeAnalysisSimpleModul
{
    /// <summary>
    /// Arguments of the import worker of the Antigen D analysis.
    /// </summary>
    public class BackgroundWorkerObject
    {
        public string[] filenames;
        public string path;
        public List<int> settings;
        public bool twofiles;
        public string groupname;
        public Color color;
        public bool cropping;
        public int scaling;
        public int cropSize;

        /// <summary>
        /// Only references are stored for filenames and settings, so later changes the caller makes
        /// to that array or list are seen through this object.
        /// </summary>
        public BackgroundWorkerObject(string[] filenames, string path, List<int> settings, bool twoFiles, string groupName, Color color, bool cropping, int scaling, bool twoFiles2, int cropSize)
        {
            this.filenames = filenames;
            this.path = path;
            this.settings = settings;
            this.twofiles = twoFiles;
            this.groupname = groupName;
            this.color = color;
            this.cropping = cropping;
            this.scaling = scaling;
            this.cropSize = cropSize;
        }
    }
}
