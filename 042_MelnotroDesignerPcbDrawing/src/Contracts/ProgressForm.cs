// The drawing designer's own progress window, which no file of the tree held: written from its
// callers in this part (a long operation runs while it shows its title and the operation's step).
using System;
using System.Windows.Forms;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class ProgressForm : Form
    {
        private readonly UiProgressData progressData;
        private readonly Action operation;
        private readonly Label status = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public ProgressForm(string title, UiProgressData progressData, Action operation, IComponentCompositionService composition)
        {
            this.progressData = progressData;
            this.operation = operation;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            Width = 360;
            Height = 120;
            Controls.Add(status);
        }

        /// <summary>
        /// Runs the operation once the window shows and closes it when the operation ends, also
        /// when it fails.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            status.Text = progressData.StatusMessage ?? Text;
            try
            {
                operation();
            }
            finally
            {
                Close();
            }
        }
    }
}
