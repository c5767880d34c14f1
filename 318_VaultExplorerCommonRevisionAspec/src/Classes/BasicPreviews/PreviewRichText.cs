/*
 * Shows a file read-only in a RichTextBox inside a bordered host control. UpdateView clears the
 * box and loads the file when it exists, ClearView empties the box, and SetParameters takes no
 * settings.
 */
using System.IO;
using System.Windows.Forms;
using DXP;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewRichText : IPreview
    {
        private RichTextBox richTextBox;
        private string modelPath;

        public UserControl ContentControl { get; set; }
        public UserControl ParentUserControl { get; set; }

        public PreviewRichText()
        {
            ParentUserControl = new UserControl();
            ParentUserControl.Paint += ParentUserControl_Paint;
            ContentControl = new UserControl();
            richTextBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            ContentControl.Controls.Add(richTextBox);
            ContentControl.Dock = DockStyle.Fill;
            ParentUserControl.Controls.Add(ContentControl);
            // The one-pixel padding leaves room for the border drawn in ParentUserControl_Paint.
            ParentUserControl.Padding = new Padding(1);
        }

        public void UpdateView(string modelPath, string componentName)
        {
            ClearView();
            this.modelPath = modelPath;
            // A missing file leaves the box empty, because it was cleared just before.
            if (File.Exists(modelPath))
            {
                // LoadFile with only a path reads the file as RTF and throws ArgumentException for
                // other content; there is no catch here.
                richTextBox.LoadFile(modelPath);
            }
        }

        public UserControl GetControl()
        {
            return ParentUserControl;
        }

        public void ClearView()
        {
            richTextBox.Clear();
        }

        public void SetParameters(string args) { }

        private void ParentUserControl_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, System.Drawing.SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
