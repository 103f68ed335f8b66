/*
 * Compares detected cell shapes against expected edge counts read from a semicolon-separated file.
 * The constructor loads the file into a map from transplant number to pairs of cell index and
 * expected edge count. After setTransplantNr picks a block, parse maps each listed cell's color to
 * a detected edge count and tallies it in a 4x4 matrix of detected versus expected counts.
 * writeResult then appends that matrix as text to a second file. The tallies are never reset, so
 * each written matrix includes every parse call made on the instance so far.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CorneaAnalysisModul
{
    public class ResultAnalyser
    {
        private String path = @"C:\Users\jdoe\Downloads\CorneaAuswertung.csv";
        /// <summary>
        /// Maps a transplant number to its (cell index, expected edge count) pairs, in file order.
        /// </summary>
        private Dictionary<String, List<KeyValuePair<int, int>>> analysed = new Dictionary<string, List<KeyValuePair<int, int>>>();
        /// <summary>
        /// Selects the block that parse reads; until it is set it stays empty, which matches only
        /// pairs read before the first line that names a transplant.
        /// </summary>
        private String transplantNr = "";
        public void setTransplantNr(String s) {
            this.transplantNr = s;
        }
        /// <summary>
        /// Reads lines until end of file or until two blank three-field lines in a row. A line with
        /// a non-empty first field starts a new block. A line with an empty first field and exactly
        /// three fields is either blank or holds two integers; other lines are ignored and leave
        /// the blank counter alone. Example: "T1;;" followed by ";12;6" stores (12, 6) under "T1".
        /// </summary>
        public ResultAnalyser()
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(path);
            String line = sr.ReadLine();
            String curTransNr = "";
            int curEmptyLine = 0;
            while (line != null && curEmptyLine < 2)
            {
                String[] record = line.Split(';');
                if (record.Count() != 0 && record[0] != "")
                {
                    curTransNr = record[0];
                    curEmptyLine = 0;
                }
                else if (record.Count() == 3)
                {
                    if (record[1].Equals("") && record[2].Equals(""))
                    {
                        curEmptyLine++;
                    }
                    else
                    {
                        // int.Parse throws on a non-numeric field, which aborts the constructor.
                        var nr = new KeyValuePair<int, int>(int.Parse(record[1]), int.Parse(record[2]));
                        if (analysed.ContainsKey(curTransNr))
                        {
                            analysed[curTransNr].Add(nr);
                        }
                        else
                        {
                            List<KeyValuePair<int, int>> tmp = new List<KeyValuePair<int, int>>();
                            tmp.Add(nr);

                            analysed.Add(curTransNr, tmp);
                        }
                        curEmptyLine = 0;
                    }
                }
                line = sr.ReadLine();
            }
        }

        /// <summary>
        /// Cells of the current block whose index is missing from idxColor are skipped. Each other
        /// cell is tallied with its color's edge count as the detected value and the file value as
        /// the expected one.
        /// </summary>
        public void parse(Dictionary<int, Color> idxColor)
        {
            if (analysed.ContainsKey(transplantNr))
            {
                List<KeyValuePair<int, int>> number = analysed[transplantNr];
                foreach (var nr in number)
                {
                    if (idxColor.ContainsKey(nr.Key))
                    {
                        Color c = idxColor[nr.Key];
                        int edges = getEdges(c);
                        isShouldCompare(edges, nr.Value);                        
                    }
                }
            }
        }

        /// <summary>
        /// Maps the four marker colors to 4 to 7 edges; any other color yields 0, which
        /// isShouldCompare ignores. Color equality also compares how a Color was created, so a
        /// color built from the same ARGB values does not match the named one.
        /// </summary>
        private int getEdges(Color c)
        {
            if (c == Color.Blue)
            {
                return 4;
            }
            else if (c == Color.Green)
            {
                return 5;
            }
            else if (c == Color.Yellow)
            {
                return 6;
            }
            else if (c == Color.Red)
            {
                return 7;
            }

            return 0;
        }

        /// <summary>
        /// Rows are detected edge counts and columns are expected ones, under a line with the
        /// transplant number. Example: a Green cell (5 edges) expected to have 6 counts in row 5,
        /// column 6. The text is appended, so repeated calls add further blocks to the file.
        /// </summary>
        public void writeResult()
        {
            string resultString = transplantNr + ":" + "\n"
                + ";4;5;6;7" + "\n"
                + "4;" + is4should4 + ";" + is4should5 + ";" + is4should6 + ";" + is4should7 + "\n" 
                + "5;" + is5should4 + ";" + is5should5 + ";" + is5should6 + ";" + is5should7 + "\n" 
                + "6;" + is6should4 + ";" + is6should5 + ";" + is6should6 + ";" + is6should7 + "\n" 
                + "7;" + is7should4 + ";" + is7should5 + ";" + is7should6 + ";" + is7should7 + "\n\n";
            System.IO.File.AppendAllText(@"C:\Users\jdoe\Downloads\corneaTestData.csv", resultString);
        }

        /// <summary>
        /// Sixteen counters named is{detected}should{expected}, one for each pair of values from 4
        /// to 7.
        /// </summary>
        int is4should4 = 0;
        int is4should5 = 0;
        int is4should6 = 0;
        int is4should7 = 0;
        int is5should4 = 0;
        int is5should5 = 0;
        int is5should6 = 0;
        int is5should7 = 0;
        int is6should4 = 0;
        int is6should5 = 0;
        int is6should6 = 0;
        int is6should7 = 0;
        int is7should4 = 0;
        int is7should5 = 0;
        int is7should6 = 0;
        int is7should7 = 0;

        /// <summary>
        /// A pair with either value outside 4 to 7 changes no counter.
        /// </summary>
        private void isShouldCompare(int isNr, int shouldNr)
        {
            if (isNr == 4)
            {
                if (shouldNr == 4)
                {
                    is4should4++;
                }
                else if (shouldNr == 5)
                {
                    is4should5++;
                }
                else if (shouldNr == 6)
                {
                    is4should6++;
                }
                else if (shouldNr == 7)
                {
                    is4should7++;
                }
            }
            else if (isNr == 5)
            {
                if (shouldNr == 4)
                {
                    is5should4++;
                }
                else if (shouldNr == 5)
                {
                    is5should5++;
                }
                else if (shouldNr == 6)
                {
                    is5should6++;
                }
                else if (shouldNr == 7)
                {
                    is5should7++;
                }
            }
            else if (isNr == 6)
            {
                if (shouldNr == 4)
                {
                    is6should4++;
                }
                else if (shouldNr == 5)
                {
                    is6should5++;
                }
                else if (shouldNr == 6)
                {
                    is6should6++;
                }
                else if (shouldNr == 7)
                {
                    is6should7++;
                }
            }
            else if (isNr == 7)
            {
                if (shouldNr == 4)
                {
                    is7should4++;
                }
                else if (shouldNr == 5)
                {
                    is7should5++;
                }
                else if (shouldNr == 6)
                {
                    is7should6++;
                }
                else if (shouldNr == 7)
                {
                    is7should7++;
                }
            }
        }

    }
}
