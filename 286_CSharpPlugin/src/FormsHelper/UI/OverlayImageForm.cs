/*
 * A borderless, topmost overlay that shows one image. Lime green is both the back color and the
 * transparency key, so only the image pixels show. The popup and disabled styles, together with
 * ShowWithoutActivation, keep the form from taking focus or input.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CSharpPlugin.FormsHelper.UI
{
    public class OverlayImageForm : Form
    {
        #region private

        const int WS_POPUP = unchecked((int)0x80000000);
        const int WS_DISABLED = 0x8000000;
        
        protected override CreateParams CreateParams
        {
            get 
            {
                CreateParams p = base.CreateParams;
                // The base style is replaced, not combined, so the window has no caption or
                // border.
                p.Style = WS_POPUP | WS_DISABLED;
                return p;
            }
        }        

        protected override bool ShowWithoutActivation
        {
            get{ return true;}
        }

        private PictureBox picBox;
        #endregion

        public OverlayImageForm(Image img)
        {
            InitializeComponent(img);
        }

        /// <summary>
        /// The picture box sizes itself to the image; the form starts hidden and is placed
        /// manually.
        /// </summary>
        private void InitializeComponent(Image img) 
        {            
            this.SuspendLayout();

            this.BackColor = Color.LimeGreen;
            this.TransparencyKey = Color.LimeGreen;
            this.ShowInTaskbar = false;
            this.Visible = false;
            base.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;

            picBox = new PictureBox();
            picBox.BackColor = Color.Transparent;

            picBox.SizeMode = PictureBoxSizeMode.AutoSize;

            picBox.Image = img;
            Controls.Add(picBox);                       

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
