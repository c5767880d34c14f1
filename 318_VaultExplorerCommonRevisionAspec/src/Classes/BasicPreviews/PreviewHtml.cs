/*
 * Shows a file in an embedded web browser inside a bordered panel. UpdateView copies the file to a
 * new temporary path, clears its read-only flag, and navigates the browser there. ClearView
 * removes and disposes the browser, deletes that copy, and creates a fresh browser for the next
 * file. Errors in either step are logged and swallowed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VaultExplorer.Common.Managers;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewHtml : IPreview
    {
        private WebBrowser browser;
        /// <summary>
        /// Path of the current temporary copy; ClearView does nothing while it is null or blank,
        /// and the field is not reset after the file is deleted.
        /// </summary>
        private string tempFileName;

        public UserControl ContentControl { get; set; }
        public UserControl ParentUserControl { get; set; }

        public PreviewHtml()
        {
            ParentUserControl = new UserControl();
            ParentUserControl.Paint += new PaintEventHandler(ParentUserControl_Paint);

            ContentControl = new UserControl();
            InitializeWebBrowser();

            ContentControl.Dock = DockStyle.Fill;
            ParentUserControl.Controls.Add(ContentControl);

            // The one-pixel padding leaves room for the border drawn in ParentUserControl_Paint
            // around the docked content.
            ParentUserControl.Padding = new Padding(1);
        }

        public void UpdateView(string modelPath, string componentName) 
        {
            try
            {
                // The source extension is appended to the temp name, so a path ending in
                // "doc.html" gives a name like "tmpA1.tmp.html".
                tempFileName = Path.GetTempFileName() + Path.GetExtension(modelPath);

                // Overwriting is allowed because the temp file name already exists when this runs.
                File.Copy(modelPath, tempFileName, true);

                // for some reason file downloaded from Vault has ReadOnly attribute set
                // I think we could ignore this error and display the content, but that will spam us with exceptions
                var tempFileAttributes = File.GetAttributes(tempFileName);
                if ((tempFileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(tempFileName, tempFileAttributes & ~FileAttributes.ReadOnly);
                }

                browser.Navigate(new Uri(tempFileName));
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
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
                try
                {
                    ContentControl.Controls.Remove(browser);
                    browser.Dispose();
                    File.Delete(tempFileName);
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                }
                finally
                {
                    // Runs even when disposal or deletion failed, so a new browser is in place for
                    // the next UpdateView.
                    InitializeWebBrowser();
                }
            }
        }

        public void SetParameters(string args) 
        {
            // Do nothing
        }

        private void ParentUserControl_Paint(object sender, PaintEventArgs e)
        {
            // Draws the border along the clip rectangle, the area being repainted.
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, System.Drawing.SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void InitializeWebBrowser()
        {
            browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            ContentControl.Controls.Add(browser);
        }
    }
}
