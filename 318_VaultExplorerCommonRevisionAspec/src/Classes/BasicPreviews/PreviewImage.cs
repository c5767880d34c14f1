/*
 * Shows an image file in a PictureBox inside a bordered host control. UpdateView copies the file
 * to a temporary path and loads the image from that copy. ClearView disposes the image and deletes
 * the copy, so the two calls work as a pair and share the tempFileName field. SetParameters can
 * set the background colour and the size mode from a parameter string.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DXP;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Properties;
using VaultExplorer.Common.Utils;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewImage : IPreview
    {
        private readonly PictureBox pictureBox;
        /// <summary>
        /// Path of the latest temporary copy; ClearView deletes only this one.
        /// </summary>
        private string tempFileName;
        public UserControl ContentControl { get; set; }
        public UserControl ParentUserControl { get; set; }

        public PreviewImage()
        {
            ParentUserControl = new UserControl();
            ParentUserControl.Paint += ParentUserControl_Paint;
            ContentControl = new UserControl();
            pictureBox = new PictureBox { Dock = DockStyle.Fill };
            ContentControl.Controls.Add(pictureBox);
            ContentControl.Dock = DockStyle.Fill;
            ParentUserControl.Controls.Add(ContentControl);
            // The one-pixel padding keeps the content control off the edge, so the border drawn in
            // ParentUserControl_Paint stays visible.
            ParentUserControl.Padding = new Padding(1);
        }

        public void UpdateView(string modelPath, string componentName)
        {
            try
            {
                // The copy is loaded instead of the source because Image.FromFile keeps its file
                // locked until the image is disposed.
                tempFileName = Path.GetTempFileName() + Path.GetExtension(modelPath);
                File.Copy(modelPath, tempFileName, true);
                // File.Copy carries the read-only attribute over to the copy; clearing it lets
                // File.Delete in ClearView remove the copy.
                var attributes = File.GetAttributes(tempFileName);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(tempFileName, attributes & ~FileAttributes.ReadOnly);
                }
                pictureBox.Image = System.Drawing.Image.FromFile(tempFileName);
            }
            catch (Exception ex)
            {
                // A failure while copying or loading is logged and reported with the exception
                // text, and the picture box keeps its previous image.
                Logger.Debug(ex, null);
                EDMS.ShowError(string.Format(Resources.Message_ImpossibleToLoadImage, ex), "");
            }
        }

        public UserControl GetControl()
        {
            return ParentUserControl;
        }

        public void ClearView()
        {
            if (!string.IsNullOrWhiteSpace(tempFileName))
            {
                // The image has to be disposed before the delete, because Image.FromFile still
                // holds the file open.
                if (pictureBox.Image != null)
                {
                    pictureBox.Image.Dispose();
                    pictureBox.Image = null;
                }
                try
                {
                    File.Delete(tempFileName);
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex, null);
                }
            }
        }

        public void SetParameters(string args)
        {
            if (string.IsNullOrEmpty(args))
            {
                return;
            }
            string strValue = string.Empty;
            uint backColorValue;
            // BackColor is read as an unsigned ARGB value and cast to int, e.g. 4294901760
            // (0xFFFF0000) becomes -65536, opaque red; a value that does not parse leaves the
            // colour unchanged.
            if (DXP.Utils.GetParamterValue(args, "BackColor", ref strValue) && uint.TryParse(strValue, out backColorValue))
            {
                pictureBox.BackColor = System.Drawing.Color.FromArgb((int)backColorValue);
            }
            int sizeModeValue;
            // SizeMode is the numeric PictureBoxSizeMode value, e.g. 4 selects Zoom; strValue is
            // reused from the colour lookup.
            if (DXP.Utils.GetParamterValue(args, "SizeMode", ref strValue) && int.TryParse(strValue, out sizeModeValue))
            {
                pictureBox.SizeMode = (PictureBoxSizeMode)sizeModeValue;
            }
        }
        private void ParentUserControl_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, System.Drawing.SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
