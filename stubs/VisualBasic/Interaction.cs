// Stand-in for Microsoft.VisualBasic.Interaction.InputBox (Microsoft.VisualBasic.dll, not part of Mono):
// a small modal dialog with a prompt, a text box, OK and Cancel; returns the text, or "" on Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public static class Interaction
    {
        public static string InputBox(string Prompt, string Title = "", string DefaultResponse = "", int XPos = -1, int YPos = -1)
        {
            using (Form form = new Form())
            {
                Label label = new Label { Text = Prompt, Location = new Point(10, 10), Size = new Size(360, 40) };
                TextBox textBox = new TextBox { Text = DefaultResponse, Location = new Point(10, 55), Size = new Size(360, 20) };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(214, 85), Size = new Size(75, 25) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(295, 85), Size = new Size(75, 25) };

                // An empty Title leaves this stub's title bar blank, unlike the .NET InputBox,
                // which puts the application's title there instead.
                form.Text = Title;
                form.ClientSize = new Size(380, 120);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (XPos >= 0 && YPos >= 0)
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(XPos, YPos);
                }
                else
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }

                return form.ShowDialog() == DialogResult.OK ? textBox.Text : "";
            }
        }
    }
}
