/*
 * Builds a PDF report with iTextSharp from the per-patient analysis data held in the collections
 * passed to the constructor. createPdf walks the patients listed in the image dictionary and
 * matches each one to a top-level tree node by name. It writes a patient heading, emits statistics
 * sections as it meets their tree entries, and queues per-image result tables that it writes
 * afterward under a Details heading. The table helpers build the data layout, and the image
 * helpers turn each bitmap into a temporary PNG file that is read back into the document. A nested
 * page-event class draws the user name, a separator line, the print date and a "Page n of total"
 * counter on each page, and fills in the total only when the document closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using CorneaAnalysisModul.CorneaResultUserControls;
using System.IO;

namespace CorneaAnalysisModul
{
    public class ReportGenerator
    {
        /// <summary>
        /// Saved analysis results keyed by image path; only image paths that have an entry here get
        /// a Details section.
        /// </summary>
        private Dictionary<String, ResultDataSaver> resultDataSaver;
        /// <summary>
        /// Maps a patient key to that patient's image paths; its keys decide which patients are
        /// considered and in what order.
        /// </summary>
        private Dictionary<String, List<String>> patientImageDic;
        /// <summary>
        /// Top-level tree nodes; a patient is reported only when a node's Name equals its key, and
        /// that node's children decide which sections are written.
        /// </summary>
        private TreeNodeCollection patientNodes;
        /// <summary>
        /// Optional personal data keyed by node Name; when it is null, every patient falls back to
        /// the node text with an unknown age.
        /// </summary>
        private Dictionary<String, PatientInfoData> patientData;
        /// <summary>
        /// Statistics per patient, then per statistics node Name; each child node whose text starts
        /// with "Statistics" needs an entry here, or the dictionary lookup in createPdf throws.
        /// </summary>
        private Dictionary<String, Dictionary<String, StatisticDataSaver>> patientStatistics;

        public ReportGenerator(Dictionary<String, ResultDataSaver> resultDataSaver, Dictionary<String, List<String>> patientImageDic,
            TreeNodeCollection patientNodes, Dictionary<String, PatientInfoData> patientData, Dictionary<String, Dictionary<String, StatisticDataSaver>> patientStatistics)
        {
            // The references are stored as given, so changes the caller later makes to these
            // collections are seen by the next createPdf call.
            this.resultDataSaver = resultDataSaver;
            this.patientImageDic = patientImageDic;
            this.patientNodes = patientNodes;
            this.patientData = patientData;
            this.patientStatistics = patientStatistics;
        }

        #region Create Pdf
        /// <summary>
        /// Writes the whole report to path and replaces any file already there; user is printed in
        /// every page footer. The page event is attached before document.Open so that its
        /// OnOpenDocument runs and sets up the font and content byte that OnEndPage draws with.
        /// </summary>
        public void createPdf(String path, String user)
        {
            Document document = new Document();
            PdfWriter writer;
            // Opening the stream with FileMode.Create fails when another program holds the file;
            // any exception here shows the message and returns before anything is written.
            try
            {
                writer = PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
                writer.PageEvent = new ITextEvents(user);
            }
            catch
            {
                MessageBox.Show("Can't change document if it is opened. " + "Please close the selected document.", "Document open", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            document.Open();
            // HtmlWorker turns small HTML snippets into document elements and is used for headings
            // and comments; tables and images are added directly with document.Add.
            String html = "<h1>NanoDetect Report</h1><br>";
            HtmlWorker hw = new HtmlWorker(document);
            hw.Parse(new StringReader(html));

            TreeNode patientNode;
            List<String> resultNames;
            List<PdfPTable> details, results;
            List<String> comments;
            CorneaStatistic s;
            ResultDataSaver resultData;


            //foreach Patient
            foreach (String patientName in patientImageDic.Keys)
            {
                // A patient without a matching tree node is skipped entirely, even when it has
                // saved results.
                patientNode = getNodeByName(patientName);
                if (patientNode != null)
                {
                    // These four lists run in parallel: each queued result appends one entry to
                    // every list, so index i in all four refers to the same image when they are
                    // written below.
                    resultNames = new List<string>();
                    details = new List<PdfPTable>();
                    results = new List<PdfPTable>();
                    comments = new List<String>();

                    // Name, age and comment come from patientData when it has an entry. A null age
                    // prints as italic "unknown", and newlines in the comment become <br> so the
                    // HTML parser keeps the line breaks.
                    if (patientData != null && patientData.ContainsKey(patientNode.Name))
                    {
                        html = "<h2><b>Person: " + patientData[patientNode.Name].name + " (age: " +
                            (patientData[patientNode.Name].age == null ? "<i>unknown</i>" : patientData[patientNode.Name].age) + ")</b></h2>" + "<p style=\"font-size:14px\">" +
                            (patientData[patientNode.Name].comment == null ? "" : patientData[patientNode.Name].comment.Replace("\n", "<br>")) + "</p><br>";

                    }
                    else
                    {
                        // Without personal data, the node's display text stands in for the name.
                        html = "<h2><b>Person: " + patientNode.Text + " (age: <i>unknown</i>)</b></h2><p style=\"font-size:14px\"></p><br>";
                    }

                    hw.Parse(new StringReader(html));


                    //foreach entry in patient
                    foreach (TreeNode node in patientNode.Nodes)
                    {
                        //statistics
                        if (node.Text.StartsWith("Statistics"))
                        {
                            html = "<h3><u>Overall " + node.Text.Trim() + "</u></h3><br>";
                            hw.Parse(new StringReader(html));
                            // Statistics are written as soon as their node is reached, in tree
                            // order, so they come before the patient's per-image details; the
                            // lookup uses the patient key and then the statistics node Name.
                            s = new CorneaStatistic(patientStatistics[patientName][node.Name]);
                            document.Add(createStatisticsPdfTable(s));
                            document.Add(addStatisticsImages(s));
                            //results
                        }
                        else if (node.Name.StartsWith("Images"))
                        {
                            //foreach image in result
                            foreach (String imagePath in patientImageDic[patientName])
                            {
                                // For an Images entry, each of the patient's image paths that has
                                // a saved result is queued; paths without one are passed over.
                                if (resultDataSaver.ContainsKey(imagePath))
                                {
                                    resultData = resultDataSaver[imagePath];
                                    resultNames.Add("<h4>Results (" + imagePath + ")</h4><br>");
                                    details.Add(createPdfTable(resultData));
                                    results.Add(addImages(resultData));    
                                    // A null comment becomes an empty string, so this list stays
                                    // aligned with the other three.
                                    comments.Add(resultData.comment == null ? "" : resultData.comment.Replace("\n","<br>"));
                                }
                            }
                        }
                    }


                    // Details are written only after all child nodes have been visited, so they
                    // follow the statistics sections. Example: results for images a and b give the
                    // Details heading, then name a, table a, comment a and image column a, then
                    // the same four entries for b.
                    if (details.Count() > 0)
                    {
                        html = "<h3><u>Details</u></h3>";
                        hw.Parse(new StringReader(html));
                        //add elements to pdf
                        for (int i = 0; i < details.Count(); i++)
                        {
                            hw.Parse(new StringReader(resultNames[i]));
                            document.Add(details[i]);
                            hw.Parse(new StringReader(comments[i] + "<br>"));
                            document.Add(results[i]);
                            
                        }
                    }
                }
            }
            // Closing flushes the file and fires OnCloseDocument, which writes the final page
            // count into the footer template already placed on each page.
            document.Close();
        }

        /// <summary>
        /// Builds a single-column, borderless table 300 points wide. From top to bottom it holds
        /// the selection, detection and original images and then the first three charts, so charts
        /// needs at least three entries or ElementAt throws. Each bitmap is saved to one shared
        /// temp file, read by iTextSharp and deleted before the next one reuses the same name.
        /// </summary>
        private PdfPTable addImages(ResultDataSaver result)
        {
            PdfPTable pdfTable = new PdfPTable(1);
            pdfTable.TotalWidth = 300f;
            pdfTable.LockedWidth = true;
            pdfTable.DefaultCell.Border = Rectangle.NO_BORDER;

            String dirPath = Path.GetTempPath();
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            dirPath += "image.png";

            result.originalSelectionImage.Save(dirPath);
            // The file is removed right after loading, so the next Save writes a fresh file under
            // the same name.
            Image pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            result.originalDetectionImage.Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            result.originalImage.Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            result.charts.ElementAt(0).Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            result.charts.ElementAt(1).Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            // The second chart gets its own cell with 150 points of right padding and extra space
            // above and below, which narrows it within the 300-point column and sets it apart from
            // the other images.
            PdfPCell pdfCell = new PdfPCell(pdfImage);
            pdfCell.Border = Rectangle.NO_BORDER;
            pdfCell.PaddingRight = 150;
            pdfCell.PaddingBottom = 20;
            pdfCell.PaddingTop = 50;
            pdfCell.PaddingLeft = 20;
            File.Delete(dirPath);
            pdfTable.AddCell(pdfCell);

            result.charts.ElementAt(2).Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);
            return pdfTable;
        }

        /// <summary>
        /// Uses the same temp-file steps as addImages for the pie chart, column chart and histogram
        /// of the statistics, under a separate file name.
        /// </summary>
        private PdfPTable addStatisticsImages(CorneaStatistic s)
        {
            PdfPTable pdfTable = new PdfPTable(1);
            pdfTable.TotalWidth = 300f;
            pdfTable.LockedWidth = true;
            pdfTable.DefaultCell.Border = Rectangle.NO_BORDER;

            String dirPath = Path.GetTempPath();
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            dirPath += "statistics.png";

            s.getPieChart().Save(dirPath);
            Image pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            s.getColumChart().Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            s.getHistogram().Save(dirPath);
            pdfImage = Image.GetInstance(dirPath);
            File.Delete(dirPath);
            pdfTable.AddCell(pdfImage);

            return pdfTable;
        }

        /// <summary>
        /// Lays out one result as a full-width, borderless two-column table. The left cell nests a
        /// label/value table of the run data, and the right cell nests a three-column table of
        /// counts and percentages for each polygon form plus other and cell-free. Numeric fields
        /// are turned into text with ToString, and the rest are added as they are.
        /// </summary>
        private PdfPTable createPdfTable(ResultDataSaver result)
        {
            PdfPTable pdfTable = new PdfPTable(2);
            pdfTable.WidthPercentage = 100f;
            pdfTable.DefaultCell.Border = Rectangle.NO_BORDER;

            PdfPTable dataTable = new PdfPTable(2);
            dataTable.AddCell("User");
            dataTable.AddCell(result.user);
            dataTable.AddCell("Date");
            dataTable.AddCell(result.date);
            dataTable.AddCell("Time");
            dataTable.AddCell(result.time);
            dataTable.AddCell("Transplant Nr.");
            dataTable.AddCell(result.transplantNr);
            dataTable.AddCell("Cell Density");
            dataTable.AddCell(result.density);
            dataTable.AddCell("Cells Detected");
            dataTable.AddCell(result.cellsDetected.ToString());
            dataTable.AddCell("Cells Selected");
            dataTable.AddCell(result.cellsSelected.ToString());
            dataTable.AddCell("Donator Age");
            dataTable.AddCell(result.donatorAge);

            PdfPTable cellTable = new PdfPTable(3);
            cellTable.AddCell("Cells Form ");
            cellTable.AddCell("Number");
            cellTable.AddCell("Percentage");

            cellTable.AddCell("Quadrangual");
            cellTable.AddCell(result.quadrNr.ToString());
            cellTable.AddCell(result.quadrPerc.ToString());
            cellTable.AddCell("Pentagonal");
            cellTable.AddCell(result.pentNr.ToString());
            cellTable.AddCell(result.pentPerc.ToString());
            cellTable.AddCell("Hexagonal");
            cellTable.AddCell(result.hexNr.ToString());
            cellTable.AddCell(result.hexPerc.ToString());
            cellTable.AddCell("Heptagonal");
            cellTable.AddCell(result.heptNr.ToString());
            cellTable.AddCell(result.heptPerc.ToString());
            cellTable.AddCell("Other");
            cellTable.AddCell(result.otherNr.ToString());
            cellTable.AddCell(result.otherPerc.ToString());
            cellTable.AddCell("Cellfree");
            cellTable.AddCell(result.cellfreeNr.ToString());
            cellTable.AddCell(result.cellfreePerc.ToString());

            pdfTable.AddCell(dataTable);
            pdfTable.AddCell(cellTable);

            return pdfTable;
        }

        /// <summary>
        /// Uses the same layout as createPdfTable for aggregated statistics. The evaluated count is
        /// the number of image names the statistic reports, and each other value already comes back
        /// as text from its getter.
        /// </summary>
        private PdfPTable createStatisticsPdfTable(CorneaStatistic s)
        {
            PdfPTable pdfTable = new PdfPTable(2);
            pdfTable.WidthPercentage = 100f;
            pdfTable.DefaultCell.Border = Rectangle.NO_BORDER;

            PdfPTable dataTable = new PdfPTable(2);
            dataTable.AddCell("Evaluated Results ");
            dataTable.AddCell(s.getEvaluatedImageNames().Count().ToString());
            dataTable.AddCell("Average Cell Density ");
            dataTable.AddCell(s.getAvgCellDensity());
            dataTable.AddCell("Average Cells Detected");
            dataTable.AddCell(s.getAvgCellsDetected());
            dataTable.AddCell("Average Cells Selected");
            dataTable.AddCell(s.getAvgCellsSelected());

            PdfPTable cellTable = new PdfPTable(3);
            cellTable.AddCell("Cells Form ");
            cellTable.AddCell("Number");
            cellTable.AddCell("Percentage");

            cellTable.AddCell("Quadrangual");
            cellTable.AddCell(s.getQuadrNr());
            cellTable.AddCell(s.getQuadrPerc());
            cellTable.AddCell("Pentagonal");
            cellTable.AddCell(s.getPentNr());
            cellTable.AddCell(s.getPentPerc());
            cellTable.AddCell("Hexagonal");
            cellTable.AddCell(s.getHexNr());
            cellTable.AddCell(s.getHexPerc());
            cellTable.AddCell("Heptagonal");
            cellTable.AddCell(s.getHeptNr());
            cellTable.AddCell(s.getHeptPerc());
            cellTable.AddCell("Other");
            cellTable.AddCell(s.getOtherNr());
            cellTable.AddCell(s.getOtherPerc());
            cellTable.AddCell("Cellfree");
            cellTable.AddCell(s.getCellfreeNr());
            cellTable.AddCell(s.getCellfreePerc());

            pdfTable.AddCell(dataTable);
            pdfTable.AddCell(cellTable);

            return pdfTable;
        }

        /// <summary>
        /// Page-event handler that draws the footer and the date on each page. The drawing in
        /// OnEndPage and OnCloseDocument depends on cb, bf and the templates that OnOpenDocument
        /// creates.
        /// </summary>
        private class ITextEvents : PdfPageEventHelper
        {
            PdfContentByte cb;
            PdfTemplate headerTemplate, footerTemplate;
            BaseFont bf = null;

            private String _header;
            private String user;
            public String Header
            {
                get { return _header; }
                set { _header = value; }
            }

            /// <summary>
            /// Reset when the document opens, so every page shows the same date.
            /// </summary>
            DateTime PrintTime = DateTime.Now;

            #region Constructor

            /// <summary>
            /// A null user becomes an empty string, so ShowText in OnEndPage always has a string to
            /// draw.
            /// </summary>
            public ITextEvents(String user)
            {
                if(user == null) {
                    this.user = "";
                } else {
                    this.user = user;
                }
            }

            #endregion

            #region OnOpenDocument

            public override void OnOpenDocument(PdfWriter writer, Document document)
            {
                try
                {
                    PrintTime = DateTime.Now;
                    // Helvetica in the CP1252 encoding, not embedded; characters outside that code
                    // page cannot be shown in the footer text.
                    bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                    cb = writer.DirectContent;
                    headerTemplate = cb.CreateTemplate(100, 100);
                    // The footer template is a 50x50 placeholder stamped onto every page and
                    // filled only at close, which lets each page show the total page count.
                    footerTemplate = cb.CreateTemplate(50, 50);

                }
                catch (DocumentException)
                {
                }
                catch (System.IO.IOException)
                {
                }
            }

            #endregion


            #region OnEndPage


            public override void OnEndPage(PdfWriter writer, Document document)
            {
                base.OnEndPage(writer, document);
                Font fD = new Font(Font.HELVETICA, 12f, Font.NORMAL, BaseColor.Black);

                //foot
                PdfPTable footer = new PdfPTable(3);

                PdfPCell left = new PdfPCell();
                PdfPCell mid = new PdfPCell();
                PdfPCell right = new PdfPCell(new Phrase(PrintTime.ToShortDateString(), fD));

                String text = "Page " + writer.PageNumber + " of ";

                cb.BeginText();
                cb.SetFontAndSize(bf, 12);
                cb.SetTextMatrix(document.PageSize.GetRight(110), document.PageSize.GetBottom(30));
                cb.ShowText(text);
                cb.EndText();

                // The template is shifted right by the measured width of the text at 12 points, so
                // the total follows "of " directly.
                cb.AddTemplate(footerTemplate, document.PageSize.GetRight(110)
                +
                bf.GetWidthPoint(text, 12), document.PageSize.GetBottom(30));
                left.HorizontalAlignment = Element.ALIGN_CENTER;
                mid.HorizontalAlignment = Element.ALIGN_CENTER;
                right.HorizontalAlignment = Element.ALIGN_CENTER;

                mid.VerticalAlignment = Element.ALIGN_BOTTOM;
                right.VerticalAlignment = Element.ALIGN_TOP;

                left.Border = 0;
                mid.Border = 0;
                right.Border = 0;


                footer.AddCell(left);
                footer.AddCell(mid);
                footer.AddCell(right);
                footer.TotalWidth = document.PageSize.Width - 20;
                footer.WidthPercentage = 70f;
                // Rows 0 to -1 means all rows, written at absolute coordinates 40 points from the
                // left and 30 points below the top edge; only the right cell holds text, the date.
                footer.WriteSelectedRows(0, -1, 40, document.PageSize.Height - 30, writer.DirectContent);

                cb.MoveTo(40, document.PageSize.GetBottom(50));
                cb.LineTo(document.PageSize.Width - 40, document.PageSize.GetBottom(50));
                cb.Stroke();

                cb.BeginText();
                cb.SetFontAndSize(bf, 12);
                cb.SetTextMatrix(document.PageSize.GetLeft(50), document.PageSize.GetBottom(30));

                cb.ShowText(this.user);
                cb.EndText();

            }

            #endregion

            #region OnCloseDocument

            /// <summary>
            /// At close, PageNumber already points one past the last page, so subtracting 1 gives
            /// the total. With three pages it is 4, and the shared template on every page shows
            /// "3". Both templates receive the same number.
            /// </summary>
            public override void OnCloseDocument(PdfWriter writer, Document document)
            {
                base.OnCloseDocument(writer, document);


                headerTemplate.BeginText();
                headerTemplate.SetFontAndSize(bf, 12);
                headerTemplate.SetTextMatrix(0, 0);
                headerTemplate.ShowText((writer.PageNumber - 1).ToString());
                headerTemplate.EndText();


                footerTemplate.BeginText();
                footerTemplate.SetFontAndSize(bf, 12);
                footerTemplate.SetTextMatrix(0, 0);
                footerTemplate.ShowText((writer.PageNumber - 1).ToString());
                footerTemplate.EndText();
            }

            #endregion

        }
        #endregion

        #region Send Mail
        public void sendMail(String mailAddress)
        {
            // An address that fails the format check ends the call after an error box.
            if (!isValidEmail(mailAddress))
            {
                MessageBox.Show(mailAddress + " is not in a valid email format. Please try again.", "Invalid Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (resultDataSaver == null || resultDataSaver.Count == 0)
            {
                DialogResult dialogResult = MessageBox.Show("There are no analysis results to send. Are you sure you want to send a report?", "Send Report", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        private String createStatisticsTable(CorneaStatistic statistics) {
            return String.Concat("<table cellspacing=\"10\"><tr><td><table border=\"1\"><tr><td>Evaluated Results     </td><td>", statistics.getEvaluatedResults(),
                "</td></tr><tr><td>Average Cell Density  </td><td>", statistics.getAvgCellDensity(), "</td></tr><tr><td>Average Cells Detected</td><td>", statistics.getAvgCellsDetected(),
                "</td></tr><tr><td>Average Cells Selected</td><td>", statistics.getAvgCellsSelected(),
                "</td></tr></table></td><td style=\"vertical-align:top;\"><table border=\"1\"><tr><td>Cells Form </td><td>    Number                        </td>" +
                "<td>    Percentage                      </td></tr><tr><td>Quadrangual</td><td>", statistics.getQuadrNr(), "</td><td>", statistics.getQuadrPerc(),
                "</td></tr><tr><td>Pentagonal </td><td>", statistics.getPentNr(), "</td><td>", statistics.getPentPerc(), "</td></tr><tr><td>Hexagonal  </td><td>", statistics.getHexNr(), "</td><td>", statistics.getHexPerc(),
                "</td></tr><tr><td>Heptagonal </td><td>", statistics.getHeptNr(), "</td><td>", statistics.getHeptPerc(), "</td></tr><tr><td>Other      </td><td>", statistics.getOtherNr(), "</td><td>", statistics.getOtherPerc(),
                "</td></tr><tr><td>Cellfree   </td><td>", statistics.getCellfreeNr(), "</td><td>", statistics.getCellfreePerc(), "</td></tr></table>           </td></tr></table>");
        }

        private String createHtmlTable(ResultDataSaver resultData)
        {
            return String.Concat(
                "<table cellspacing=\"10\"><tr><td><table border=\"1\"><tr><td>User          </td><td>", resultData.user, "</td></tr><tr><td>Date          </td><td>", resultData.date, "</td></tr><tr><td>Time          </td><td>", resultData.time,
                "</td></tr><tr><td>Transplant Nr.</td><td>", resultData.transplantNr, "</td></tr><tr><td>Cell Density  </td><td>", resultData.density, "</td></tr><tr><td>Cells Detected</td><td>", resultData.cellsDetected, "</td></tr><tr><td>Cells Selected</td><td>", resultData.cellsSelected,
                "</td></tr><tr><td>Donator Age   </td><td>", resultData.donatorAge, "</td></tr></table></td><td style=\"vertical-align:top;\"><table border=\"1\"><tr><td>Cells Form </td><td>    Number                               </td>" +
                "<td>     Percentage                          </td><td>Color</td></tr><tr><td>Quadrangual</td><td>", resultData.quadrNr, "</td><td>", resultData.quadrPerc, "</td><td><font color=\"", resultData.quadrangualColor.Name, "\"><b>",
                resultData.quadrangualColor.Name, "</b></font>   </td></tr><tr><td>Pentagonal </td><td>", resultData.pentNr, "</td><td>", resultData.pentPerc, "</td><td><font color=\"", resultData.pentagonalColor.Name, "\"><b>", resultData.pentagonalColor.Name, "</b></font>   </td>" +
                "</tr><tr><td>Hexagonal  </td><td>", resultData.hexNr, "</td><td>", resultData.hexPerc, "</td><td><font color=\"", resultData.hexagonalColor.Name, "\"><b>", resultData.hexagonalColor.Name, "</b></font>   </td></tr><tr><td>Heptagonal </td><td>", resultData.heptNr, "</td><td>", resultData.heptPerc, 
                "</td><td><font color=\"", resultData.heptagonalColor.Name, "\"><b>", resultData.heptagonalColor.Name, "</b></font>   </td></tr><tr><td>Other      </td><td>", resultData.otherNr, "</td><td>", resultData.otherPerc,
                "</td><td><font color=\"", resultData.otherColor.Name, "\"><b>", resultData.otherColor.Name, "</b></font>   </td></tr><tr><td>Cellfree   </td><td>", resultData.cellfreeNr, "</td><td>", resultData.cellfreePerc, "</td><td><font color=\"", resultData.cellfreeColor.Name, "\"><b>", 
                resultData.cellfreeColor.Name, "</b></font>   </td></tr></table>           </td></tr></table><p style=\"font-size:14px\">", resultData.comment == null ? "" : resultData.comment.Replace("\n","<br>"), "</p>");
        }

        /// <summary>
        /// The pattern is anchored at both ends and, with no ignore-case option, accepts only
        /// lowercase letters, so any uppercase letter in the address makes it fail. Regex.IsMatch
        /// throws on a null input.
        /// </summary>
        private bool isValidEmail(String emailAddress)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(emailAddress, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z");
        }                   
        #endregion


        #region private helper methods
        /// <summary>
        /// Searches only the top-level nodes, comparing Name with case-sensitive ordinal equality.
        /// It returns the first match, or null when none matches, which createPdf treats as "skip
        /// this patient".
        /// </summary>
        private TreeNode getNodeByName(String name)
        {
            foreach (TreeNode node in patientNodes)
            {
                if (node.Name.Equals(name))
                {
                    return node;
                }
            }
            return null;
        }
        #endregion

    }


}
