using System.Windows.Forms;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The layout the SVN provider's dialogs share (not in the first commit; written with them):
    /// labelled rows, one under another, and OK and Cancel at the bottom.
    /// </summary>
    internal class SVNFormLayout : Form
    {
        private int top = 12;

        protected SVNFormLayout(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Width = 460;
        }

        protected T AddRow<T>(string label, T control) where T : Control
        {
            Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, Width = 130 });
            control.Left = 150;
            control.Top = top;
            control.Width = 280;
            Controls.Add(control);
            top += control.Height + 8;
            return control;
        }

        protected void AddButtons()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 270, Top = top + 8, Width = 75 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 355, Top = top + 8, Width = 75 };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(444, cancel.Bottom + 12);
        }
    }
}
