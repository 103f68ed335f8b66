using System;
using System.Windows.Forms;

namespace NanoDetectStarter
{
    static class Program
    {
        /// <summary>
        /// Start of NanoDetect: the main window that hosts the analysis modules.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
