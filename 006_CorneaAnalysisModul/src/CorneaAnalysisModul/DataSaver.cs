/*
 * Serializable state of a cornea analysis session, derived from AnalysisData. It covers the filter
 * parameters with their defaults, the user and name, per-result data, shown tabs, the pixel scale
 * mapping, statistics and patient data. Members marked DataMember form the stored contract.
 * Drawing state stays in memory only: the ruler points, the scale flag, the selected and focused
 * areas, the focused images and the live PatientInfo objects. Patient data crosses that boundary
 * through patientData, which converts PatientInfo into PatientInfoData on every read, and the
 * helper methods create their collections lazily, so callers can add points without any setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using AnalysisModul;
using CorneaAnalysisModul.CorneaResultUserControls;


namespace CorneaAnalysisModul
{
    [DataContract]
    public class DataSaver : AnalysisData
    {
        /// <summary>
        /// the serializer class for the cornea module, serializes all information necessary to reproduce the analysis with the stored parameters
        /// </summary>

        /// <summary>
        /// settings for anisotropic diffusion filtering
        /// </summary>
        #region diffusion parameters
        private double _alpha = 1.0;
        /// <summary>
        /// Current values start equal to the defaults below, and both sets are DataMembers, so
        /// stored data carries the values in use and the values to reset to. The serializer does
        /// not run field initializers when restoring an instance, so a member missing from stored
        /// data is left at 0.
        /// </summary>
        private double _threshold = 160;

        private int _children = 10;
        private int _parents = 1;
        private int _generations = 100;

        private double _alphaDefault = 1.0;
        private double _thresholdDefault = 160;

        private int _childrenDefault = 10;
        private int _parentsDefault = 1;
        private int _generationsDefault = 100;


        [DataMember]
        public double thresholdDefault { get { return _thresholdDefault; } set { _thresholdDefault = value; } }
        [DataMember]
        public double alphaDefault { get { return _alphaDefault; } set { _alphaDefault = value; } }

        [DataMember]
        public int childrenDefault { get { return _childrenDefault; } set { _childrenDefault = value; } }
        [DataMember]
        public int parentsDefault { get { return _parentsDefault; } set { _parentsDefault = value; } }
        [DataMember]
        public int generationsDefault { get { return _generationsDefault; } set { _generationsDefault = value; } }


        [DataMember]
        public double threshold { get { return _threshold; } set { _threshold = value; } }
        [DataMember]
        public double alpha { get { return _alpha; } set { _alpha = value; } }

        [DataMember]
        public int children { get { return _children; } set { _children = value; } }
        [DataMember]
        public int parents { get { return _parents; } set { _parents = value; } }
        [DataMember]
        public int generations { get { return _generations; } set { _generations = value; } }
        #endregion

        [DataMember]
        public ImageDataSaver imageSaver { get; set; }
        [DataMember]
        public string user { get; set; }
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public Dictionary<string, ResultDataSaver> results { get; set; }
        // displayed tabpages
        [DataMember]
        public List<string> shownTabs { get; set; }
        //mapping of opened images to their root sizes
        [DataMember]
        public IDictionary<string, int> pixelPerUnitImageMatch { get; set; }
        // contains all statistic information from configured charts
        [DataMember]
        public Dictionary<string, Dictionary<string, StatisticDataSaver>> patientStatistics { get; set; }

        /// <summary>
        /// Backing store for patientData. It has no DataMember, so only the contract property is
        /// serialized.
        /// </summary>
        public Dictionary<string, PatientInfoData> _patientData { get; set; }
        [DataMember]
        public Dictionary<string, PatientInfoData> patientData
        {
            // Whenever patientInfo has entries, each read discards _patientData and rebuilds it,
            // overriding anything assigned through the setter. For example, PatientInfo under keys
            // "A" and "B" yields a new dictionary with those two keys. With patientInfo null or
            // empty, the setter's value is returned, possibly null, which is how deserialized data
            // reads back.
            get
            {
                if (patientInfo != null && patientInfo.Count != 0)
                {
                    _patientData = new Dictionary<string, PatientInfoData>();
                    foreach (KeyValuePair<string, PatientInfo> item in patientInfo)
                    {
                        _patientData.Add(item.Key, item.Value.getPatientInfoData());
                    }
                }
                return _patientData;
            }
            set
            {
                _patientData = value;
            }
        }

        /// <summary>
        /// None of the members from here on are DataMembers, so they are not stored and hold
        /// default values after deserialization.
        /// </summary>
        public int µmUnit { get; set; }
        
        public System.Drawing.Point firstDrawnPoint { get; set; }
        public System.Drawing.Point lastDrawnPoint { get; set; }
        public bool scaleActive { get; set; }
        public List<System.Drawing.PointF> selectedArea { get; set; }
        public Dictionary<string, List<System.Drawing.PointF>> focusedArea { get; set; }
        public Dictionary<string, PatientInfo> patientInfo { get; set; }

        public Dictionary<string, System.Drawing.Image> focusedImages { get; set; }
        /// <summary>
        /// Built afresh on each read and never stored.
        /// </summary>
        public System.Drawing.Size rulerAdditionalSize { get { return new Size(70, 40); } }

        public override void setUser(string user)
        {
            this.user = user;
        }

        /// <summary>
        /// Creates focusedArea on first use. A new name receives a copy of points, so later changes
        /// to the caller's list do not reach it. An existing name has points appended with no
        /// duplicate check, so [(1,1)] plus [(2,2),(1,1)] becomes [(1,1),(2,2),(1,1)].
        /// </summary>
        public void addPointsToFocus(string name, List<PointF> points)
        {
            if (this.focusedArea == null)
            {
                this.focusedArea = new Dictionary<string, List<PointF>>();
            }
            if (!this.focusedArea.ContainsKey(name))
            {
                this.focusedArea.Add(name, new List<PointF>(points));
                return;
            }

            List<PointF> saved = this.focusedArea[name];
            saved.AddRange(points);
            this.focusedArea[name] = saved;
        }

        /// <summary>
        /// Inserts or replaces the bitmap under key. It keeps the caller's object itself, and a
        /// replaced bitmap is not disposed here.
        /// </summary>
        public void setFocusedImage(string key, System.Drawing.Bitmap bmp)
        {
            if (this.focusedImages == null)
            {
                this.focusedImages = new Dictionary<string, Image>();
            }

            if (this.focusedImages.ContainsKey(key))
            {
                this.focusedImages[key] = bmp;
            }
            else
            {
                this.focusedImages.Add(key, bmp);
            }
        }

        /// <summary>
        /// Single-point form of addPointsToFocus: the integer coordinates become a PointF, and a
        /// duplicate is appended as well.
        /// </summary>
        public void addPointToFocus(string name, int x, int y)
        {
            if (this.focusedArea == null)
            {
                this.focusedArea = new Dictionary<string, List<PointF>>();
            }

            if (!this.focusedArea.ContainsKey(name))
            {
                List<PointF> focusPoints = new List<PointF>();
                focusPoints.Add(new PointF(x, y));
                this.focusedArea.Add(name, focusPoints);
                return;
            }

            List<PointF> saved = this.focusedArea[name];
            saved.Add(new PointF(x, y));
            this.focusedArea[name] = saved;
        }

        /// <summary>
        /// Except is a set difference, so it drops every occurrence of each given point and also
        /// collapses remaining duplicates, keeping first occurrences in order. For example,
        /// [(1,1),(2,2),(1,1),(3,3)] minus [(2,2)] gives [(1,1),(3,3)]. The stored list is replaced
        /// by a new one, while an unknown name or null points leaves everything unchanged.
        /// </summary>
        public void removePointsFromFocus(string name, List<PointF> points)
        {
            if (this.focusedArea == null || !this.focusedArea.ContainsKey(name))
            {
                return;
            }

            if (points != null && this.focusedArea != null)
                this.focusedArea[name] = this.focusedArea[name].Select(f => f).Except(points.Select(p => p)).ToList();
        }
        /// <summary>
        /// With no selection yet, the caller's own list becomes selectedArea, so later appends and
        /// clearSelection change that list too. Otherwise points are appended without any duplicate
        /// check.
        /// </summary>
        public void addPointsToSelectedArea(List<PointF> points)
        {
            if (this.selectedArea == null)
            {
                this.selectedArea = points;
                return;
            }

            this.selectedArea.AddRange(points);
        }
        /// <summary>
        /// Unlike addPointsToSelectedArea, this skips a point already present, compared by PointF
        /// value equality.
        /// </summary>
        public void addPointToSelectedArea(int x, int y)
        {
            if (this.selectedArea == null)
            {
                this.selectedArea = new List<PointF>();
            }

            if (!this.selectedArea.Contains(new PointF(x, y)))
            {
                this.selectedArea.Add(new PointF(x, y));
            }
        }
        /// <summary>
        /// Empties the list in place rather than nulling it, so later adds reuse the same list.
        /// </summary>
        public void clearSelection()
        {
            if (this.selectedArea != null)
            {
                this.selectedArea.Clear();
            }
        }
    }
}
