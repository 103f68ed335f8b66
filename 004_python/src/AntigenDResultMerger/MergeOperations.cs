using System;
using System.Collections.Generic;
using SingleMoleculAnalysisSimpleModul.Data_Objects;

namespace AntigenDResultMerger
{
    public class MergeOperations
    {
        public static List<FrameAnalysisResult> generateListofResults(List<string> filenames)
        {
            List<FrameAnalysisResult> results = new List<FrameAnalysisResult>();
            for (int i = 0; i < filenames.Count; i++)
            {
                string file = filenames[i];
                string allLines = System.IO.File.ReadAllText(file);
                string[] entries = allLines.Split(new char[] { '\n' });
                // Starting at index 1 skips each file's header line; a file with only a header
                // contributes nothing.
                for (int j = 1; j < entries.Length; j++)
                {
                    FrameAnalysisResult tmpRes = new FrameAnalysisResult();
                   
                    // Empty entries, such as the one after a trailing newline, are skipped without
                    // parsing.
                    if (entries[j] != "")
                    {
                        tmpRes.loadfromXml(entries[j]);
                        tmpRes.result.sourceFile = file;
                        results.Add(tmpRes);
                    }
                }
            }
            return results;
        }
        public static List<FrameAnalysisResult> generateListofResults(List<string> filenames,List<string> groups)
        {
            List<FrameAnalysisResult> results = new List<FrameAnalysisResult>();
            for (int i = 0; i < filenames.Count; i++)
            {
                string file = filenames[i];
                string allLines = System.IO.File.ReadAllText(file);
                string[] entries = allLines.Split(new char[] { '\n' });
                for (int j = 1; j < entries.Length; j++)
                {
                    //read out the groups...
                    if (j == 1)
                    {
                        // The raw first data line of each file is appended to the caller's list
                        // before parsing, even when it is empty, so groups gains one entry per
                        // file that has at least one line after the header.
                        groups.Add(entries[j]);
                    }
                    FrameAnalysisResult tmpRes = new FrameAnalysisResult();
                    if (entries[j] != "")
                    {
                        tmpRes.loadfromXml(entries[j]);
                        tmpRes.result.sourceFile = file;
                        results.Add(tmpRes);
                    }
                }
            }
            return results;
        }
    }
}
