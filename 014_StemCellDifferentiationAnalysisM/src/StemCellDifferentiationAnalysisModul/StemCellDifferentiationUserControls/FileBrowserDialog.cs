/*
 * Holds a file dialog and its result; ThreadProcShowDialog shows the dialog and stores the outcome
 * in result.
 */
using System.Windows.Forms;

namespace StemCellDifferentiationAnalysisModul.StemCellDifferentiationUserControls
{
    public class DialogState
    {
        public DialogResult result;
        public FileDialog dialog;

        public void ThreadProcShowDialog()
        {
            result = dialog.ShowDialog();
        }
    }
}
