/*
 * Starts the Windows Forms application with visual styles enabled and runs a CorneaAnalysis form
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace CorneaAnalysisModul
{
    static class Program
    {
        /// <summary>
        /// Glavna ulazna tacka aplikacije
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CorneaAnalysis());
        }
    }
}
