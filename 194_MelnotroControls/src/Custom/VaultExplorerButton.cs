/*
 * Rounded button that shows either text or an image, picking the brush or bitmap by enabled and
 * hover state. Mouse enter and leave flip isMouseOver and invalidate, so Draw repaints with the
 * hover variant. A mouse release while enabled calls the Click delegate. Setting Text resizes the
 * minimum size to fit it, and Color both feeds the base background and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace Melnotro.Controls.Custom
{
    public class VaultExplorerButton : BaseRoundedEdit
    {
        Color color;
        bool isMouseOver;
        string text;
        private IContainer components = null;

        #region Constructors

        public VaultExplorerButton()
        {
            InitializeComponent();
            CornerRadius = 2;
            Color = Style.VaultExplorerButtonColor;

            MouseEnter += (s, e) =>
            {
                isMouseOver = true;
                Invalidate();
            };

            MouseLeave += (s, e) =>
            {
                isMouseOver = false;
                Invalidate();
            };

            // Click is a plain Action property, not the Control.Click event. It fires on release
            // of any mouse button and does nothing when the button is disabled or the delegate is
            // unset.
            MouseUp += (object sender, MouseEventArgs e) =>
            {
                if (Enabled == false)
                    return;

                Click?.Invoke();
            };
        }
        #endregion

        #region Properties
        #region Color
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Invalidate();
            }
        }
        #endregion

        public Action Click { get; set; }

        public Bitmap NormalImage { get; set; }

        public Bitmap HoverImage { get; set; }

        public Bitmap DisabledImage { get; set; }

        #region Text
        /// <summary>
        /// This property hides Control.Text rather than overriding it, so code holding the button
        /// as a Control uses the base Text, which neither draws nor resizes.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                UpdateSize();
            }
        }
        #endregion
        #endregion

        #region Methods
        protected void UpdateSize()
        {
            var measuredSize = TextRenderer.MeasureText(text, Style.VaultExplorerButtonFont);
            // The minimum size is the text measured in the button font plus the padding; for
            // example, padding 4 on every side and text measuring 60x15 give 68x23.
            MinimumSize = new Size(Padding.Left + Padding.Right + measuredSize.Width,
								   Padding.Top  + Padding.Bottom + measuredSize.Height);
        }

        protected override Color GetControlColor()
        {
            return Color;
        }

        protected override void Draw(Graphics graphics, Rectangle clip)
        {
            base.Draw(graphics, clip);

            if (string.IsNullOrEmpty(Text))
            {
                DrawImage(graphics, clip);
                return;
            }

            DrawText(graphics, clip);
        }

        protected void DrawText(Graphics graphics, Rectangle clip)
        {
            // Disabled uses DisabledTextBrush, hovered uses HighlightTextBrush, and otherwise the
            // base class's BorderBrush colors the text.
            Brush brush = Enabled ? isMouseOver ? Style.HighlightTextBrush : BorderBrush : Style.DisabledTextBrush;

            var originalTextRenderingHint = graphics.TextRenderingHint;
            try
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                graphics.DrawString(
                                Text,
                                Style.VaultExplorerButtonFont,
                                brush,
                                clip,
                                Style.MessageFormat);
            }

            finally
            {
                graphics.TextRenderingHint = originalTextRenderingHint;
            }
        }

        protected void DrawImage(Graphics graphics, Rectangle clip)
        {
            Bitmap image = Enabled ? 
                isMouseOver 
                    ? HoverImage 
                    : NormalImage
                : DisabledImage;
            // A missing bitmap for the current state leaves the button without an image.
            if (image == null) return;

            // Centres the image in the clip: a 16x16 image in a 151x32 clip lands at (67, 8). An
            // image larger than the clip gets negative offsets and is cropped evenly.
            var x = (clip.Width - image.Width) / 2;
            var y = (clip.Height - image.Height) / 2;
            graphics.DrawImage(image, new Point(x, y));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "VaultExplorerButton";
            Size = new Size(151, 32);
            ResumeLayout(false);
        }
        #endregion
    }
}
