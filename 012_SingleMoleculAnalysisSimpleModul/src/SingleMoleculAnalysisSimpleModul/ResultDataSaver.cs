/*
 * Holds the analysis state for one image file: detection parameters, detected cells, per-frame
 * lists of intensity maxima ("single molecules") and their assignment to cells.
 * fillSingleMoleculeResults builds the per-frame lists by reading pixel values at given
 * coordinates from images supplied by ImageDataSaver. actualizeSingleMolecules then subtracts the
 * scalar background from those values. addToDataObject writes settings, cells, molecules and
 * molecule-to-cell mappings into a nested CompositeData tree. Sorting and equality look only at
 * filename.
 */
using SingleMoleculAnalysisSimpleModul.Data_Objects;
using DataStructure.Data_Objects;
using Calculator;
using Bioinformatics;
using SingleMoleculeAnalysisSimpleModul;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SingleMoleculAnalysisSimpleModul
{
    /// <summary>
    /// Two savers for the same filename compare as equal and sort as equal even when their results
    /// differ.
    /// </summary>
    public class ResultDataSaver : IComparable<ResultDataSaver>, IEquatable<ResultDataSaver>
    {
        /// <summary>
        /// Scalar subtracted from every molecule intensity by actualizeSingleMolecules.
        /// </summary>
        public double background;
        public Color color;
        public int intensityReference { get; set; }
        public int kernelsize { get; set; }
        public int qualityThreshold { get; set; }
        public String filename { get; set; }
        public List<Cell> cells { get; set; }
        public List<List<SingleMolecule>> singleMolecules { get; set; }
        /// <summary>
        /// Each dictionary maps a cell to its molecules; addToDataObject writes one entry per
        /// dictionary, in list order.
        /// </summary>
        public List<Dictionary<Cell,List<SingleMolecule>>> singleMoleculesTocells { get; set; }
        public List<double> estimatedBackground { get; set; }
        public String groupName { get; set; }
        public List<int> settings { get; set; }
        /// <summary>
        /// Indexed by position in checkBackground; a molecule found in the set at that position
        /// counts as background.
        /// </summary>
        public List<HashSet<SingleMolecule>> backgroundMolecules { get; set; }
        public bool singleMoleculesDetected { get; set; }
        public bool cellsDetected { get; set; }
        public int scalingFactor { get; set; }
        public int scalingFactor_white = 10000;
        public PropertySettingsObject experimentSettings {get;set;}
        public string sampleID { get; set; }

        /// <summary>
        /// Only the lists, names, flags, experimentSettings and the defaults 25 and 2200 are set
        /// here; settings, backgroundMolecules and cellMask keep their default null.
        /// </summary>
        public ResultDataSaver(String filename, String group)
        {
            this.cells = new List<Cell>();
            this.filename = filename;
            this.singleMoleculesTocells = new List<Dictionary<Cell,List<SingleMolecule>>>();
            this.singleMolecules = new List<List<SingleMolecule>>();
            this.estimatedBackground = new List<double>();
            this.groupName = group;
            this.intensityReference = 25;
            this.qualityThreshold = 2200;
            this.cellsDetected = false;
            this.singleMoleculesDetected = false;
            this.experimentSettings = new PropertySettingsObject();
        }
	
        public double[][] cellMask { get; set; }
        public int cellCount { get; set; }
        public int startFrame { get; set; }
        public int startFrameWhite { get; set; }
        public int imageCount { get; set; }
        public int crop { get; set; }

        /// <summary>
        /// For each coordinate array i, loads image i at startFrame with the given crop and records
        /// the pixel value at image[X][Y] for every point. The new list is reached as
        /// singleMolecules[i], which matches the frame only when singleMolecules starts empty, as
        /// after resetMoleculeResults.
        /// </summary>
        public void fillSingleMoleculeResults(List<Point[]> result, ImageDataSaver dataSaver, int crop)
        {
            for (int i = 0; i < result.Count; i++)
            {

                double[][] image = dataSaver.getImage(this.filename, startFrame, i, crop);

                Point[] coordinates = result.ElementAt<Point[]>(i);
                singleMolecules.Add(new List<SingleMolecule>());
                for (int j = 0; j < coordinates.Length; j++){

                    singleMolecules[i].Add(new SingleMolecule(coordinates[j], image[coordinates[j].X][coordinates[j].Y]));

                }

            }
        }

        public int CompareTo(ResultDataSaver other)
        {
            return this.filename.CompareTo(other.filename);
        }

        public bool Equals(ResultDataSaver other)
        {
            return this.filename.Equals(other.filename);
        }

        /// <summary>
        /// Clears only the molecule-to-cell mappings; cells and molecule lists are kept.
        /// </summary>
        public void resetDetectionResults()
        {
            this.singleMoleculesTocells.Clear();
        }
        
        /// <summary>
        /// Returns true only when index falls inside backgroundMolecules and that set contains the
        /// molecule; any index out of range gives false.
        /// </summary>
        public bool checkBackground(SingleMolecule molecule, int index)
        {
            if (backgroundMolecules.Count > 0 &&index < backgroundMolecules.Count)
            {
                if (backgroundMolecules[index].Contains(molecule))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces every molecule with a new one whose intensity has background removed, clamped
        /// at zero. With background 100, intensity 130 becomes 30 and intensity 80 becomes 0. Each
        /// call subtracts again, so two calls remove 200 from the 130 molecule, leaving 0.
        /// </summary>
        public void actualizeSingleMolecules()
        {
            for (int k = 0; k < singleMolecules.Count;k++)
            {
                List<SingleMolecule> maximas = new List<SingleMolecule>();
                
                for (int g = 0; g < singleMolecules[k].Count; g++)
                {
                    SingleMolecule maxima = singleMolecules[k][g];
                    if (maxima.intensity - this.background < 0)
                    {
                        maximas.Add(new SingleMolecule(maxima.coordinate, 0.0));
                    }
                    else
                    {
                        maximas.Add(new SingleMolecule(maxima.coordinate, maxima.intensity - this.background));
                    }
                }
                // The copy keeps the results, since maximas is cleared right after.
                singleMolecules[k] = new List<SingleMolecule>(maximas);
                maximas.Clear();
            }
        }

        public void resetMoleculeResults()
        {
            singleMolecules.Clear();
        }

        /// <summary>
        /// Appends one "ResultSaver" node to dataObject holding an ExperimentSettings child, the
        /// scalar fields, the cells and a SingleMolecules node with one SingleMoleculesImage per
        /// frame in list order. sampleID, backgroundMolecules, cellMask, cellCount, startFrame,
        /// startFrameWhite, imageCount and crop are not written.
        /// </summary>
        public void addToDataObject(CompositeData dataObject){
            CompositeData resultSaver = new CompositeData("ResultSaver");
            CompositeData experiment = new CompositeData("ExperimentSettings");
            experiment.addData(new DoubleData(experimentSettings.Alpha, "alpha"));
            experiment.addData(new DoubleData(experimentSettings.Beta, "beta"));
            experiment.addData(new DoubleData(experimentSettings.Gamma, "gamma"));
            experiment.addData(new DoubleData(experimentSettings.Delta, "delta"));
            experiment.addData(new DoubleData(experimentSettings.IntensityCutoff, "intensityCutoff"));
            experiment.addData(new DoubleData(experimentSettings.OverlapThreshold, "overlapThreshold"));
            experiment.addData(new DoubleData(experimentSettings.FitnessThreshold, "fitnessThreshold"));
            experiment.addData(new BoolData(experimentSettings.SmallCells, "smallCells"));
            experiment.addData(new DoubleData(experimentSettings.HistInterval, "HistInterval"));
            resultSaver.addData(experiment);
            resultSaver.addData(new IntegerData(this.intensityReference, "intensityReference"));
            resultSaver.addData(new IntegerData(this.kernelsize, "kernelsize"));
            resultSaver.addData(new IntegerData(this.qualityThreshold, "qualityThreshold"));
            resultSaver.addData(new StringData(this.filename, "filename"));
            resultSaver.addData(new DoubleDataList(this.estimatedBackground, "estimatedBackground"));
            resultSaver.addData(new StringData(this.groupName, "groupName"));
            resultSaver.addData(new IntegerList(this.settings, "settings"));
            resultSaver.addData(new DoubleData(this.background, "background"));
            resultSaver.addData(new ColorData(this.color, "color"));
            resultSaver.addData(new BoolData(this.singleMoleculesDetected, "singleMoleculesDetected"));
            resultSaver.addData(new BoolData(this.cellsDetected, "cellsDetected"));
            resultSaver.addData(new IntegerData(this.scalingFactor, "scalingFactor"));
            resultSaver.addData(new IntegerData(this.scalingFactor_white, "scalingFactor_white"));
            resultSaver.addData(new CellList(this.cells, "cells"));
            CompositeData moleculesSave = new CompositeData("SingleMolecules");
            for (int j = 0; j < this.singleMolecules.Count; j++)
            {
                CompositeData singleMoleculesImage = new CompositeData("SingleMoleculesImage");
                // Molecule order within a frame is kept, so frame j's node lists molecules as they
                // appear in singleMolecules[j].
                for (int i = 0; i < this.singleMolecules.ElementAt(j).Count; i++)
                {
                    singleMoleculesImage.addData(new SingleMoleculeData(this.singleMolecules[j][i], "singleMol"));
                }
                moleculesSave.addData(singleMoleculesImage);
            }
            resultSaver.addData(moleculesSave);
            // Mapping entries go straight into resultSaver under the same repeated name, not into
            // a wrapping node, so their order alone tells them apart.
            for (int j = 0; j < this.singleMoleculesTocells.Count; j++)
            {
                resultSaver.addData(new SingleMoleculeToCellData( this.singleMoleculesTocells.ElementAt(j), "singleMoleculesToCell")); 
            }
            dataObject.addData(resultSaver);
        }

    }
}
