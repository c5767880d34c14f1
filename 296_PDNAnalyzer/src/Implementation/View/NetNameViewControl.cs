/*
 * A user control that displays a net name, with a description line under it, over a background
 * drawn from a bitmap resource and stretched to the control's current width. Setting CurrentStatus
 * picks the resource, shows or hides the description and redraws the background; Load and every
 * size change redraw it too. Clicks on either label are passed on as clicks on the control itself.
 * A delete button is created in code but hosted by the parent container, not by this control, and
 * EnableDelete adds it beside the control; clicking it raises OnDelete.
 */
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Properties;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PDNAnalyzer.Implementation.View
{
    public partial class NetNameViewControl : UserControl, INetNameView
    {
        #region - [Public members] -

        public NetNameViewControl()
        {
            InitializeComponent();
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // The button is never added to this control's own Controls. EnableDelete places it in
            // the parent so it can sit on top of this control's right edge.
            deleteButton = new System.Windows.Forms.Button();
            deleteButton.Click += DeleteButton_Click;
            deleteButton.MouseHover += DeleteButton_MouseHover;
            deleteButton.MouseLeave += DeleteButton_MouseLeave;
            enableDelete = false;
        }
        private void DeleteButton_MouseLeave(object sender, EventArgs e)
        {
        }
        private void DeleteButton_MouseHover(object sender, EventArgs e)
        {
        }
        #region - INetNameView -

        /// <summary>
        /// Setting the name re-centers the label both ways, because the label is AutoSize and its
        /// width changes with the text.
        /// </summary>
        public string NetName
        {
            get 
            { 
                return netNameLabel.Text;
            }
            set
            {
                netNameLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(netNameLabel);
                ControlUtils.MakeLabelInCenterHeight(netNameLabel);
            }
        }

        /// <summary>
        /// The designer wires both netNameLabel and descLabel to this handler. Clicks on either
        /// label therefore reach subscribers of this control's MouseClick, not only clicks on bare
        /// background.
        /// </summary>
        private void NetNameLabel_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        /// <summary>
        /// Only the width is re-centered here; the vertical place of descLabel is set once in the
        /// Load handler, near the bottom edge.
        /// </summary>
        public string ExplainText
        {
            get
            {
                return descLabel.Text;
            }
            set
            {
                descLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(descLabel);
            }
        }
        private ControlStatus controlStatus = ControlStatus.Disabled;
        public ControlStatus CurrentStatus
        {
            get
            {
                return controlStatus;
            }
            set
            {
                // The background must be rebuilt after the status changes, because
                // GenerateNetBackgroundImage reads controlStatus to choose its resource.
                controlStatus = value;
                ControlUtils.SetControlStatus(this, controlStatus);

                descLabel.Visible = controlStatus == ControlStatus.Defined;

                this.BackgroundImage = GenerateNetBackgroundImage();
            }
        }

        /// <summary>
        /// Builds a bitmap as wide as the control by copying the left and right fifths of the
        /// resource unchanged and stretching the middle three fifths between them. The height stays
        /// that of the resource, and the Stretch layout scales it to the control. The Bitmap
        /// constructor requires Width to be positive.
        /// </summary>
        private Bitmap GenerateNetBackgroundImage()
        {
            Bitmap originalBackground = Properties.Resources.Loads_Power_Net_setup;
            if (controlStatus == ControlStatus.Disabled)
            {
                originalBackground = Properties.Resources.Loads_Power_Net_setup1;
            }

            Bitmap result = new Bitmap(Width, originalBackground.Height);

            // Example: for a resource 100 pixels wide, sizeOfEdge is 20 and the middle slice is 60
            // pixels wide. For a control 300 pixels wide, the middle is stretched into x 20 to 285
            // and the right edge is drawn at x 280 to 300.
            int sizeOfEdge = (int)(originalBackground.Width / 5.0);
            Bitmap edge = originalBackground.Clone(new Rectangle(0, 0, sizeOfEdge, originalBackground.Height), PixelFormat.DontCare);
            Bitmap topRightEdge = originalBackground.Clone(new Rectangle(originalBackground.Width - sizeOfEdge,
                0, sizeOfEdge, originalBackground.Height), PixelFormat.DontCare);

            Bitmap center = originalBackground.Clone(new Rectangle(sizeOfEdge,
                0, originalBackground.Width - 2 * sizeOfEdge, originalBackground.Height), PixelFormat.DontCare);

            Graphics graphics = Graphics.FromImage(result);
            graphics.Clear(Color.Transparent);
            graphics.DrawImage(edge, new Point(0, 0));

            // The extra 5 pixels make the stretched middle run under the right edge. Because the
            // right edge is drawn afterwards, it covers that overlap.
            Rectangle rect = new Rectangle(sizeOfEdge, 0, result.Width - 2 * sizeOfEdge + 5, result.Height);
            graphics.DrawImage(center, rect);
            graphics.DrawImage(topRightEdge, new Point(result.Width - sizeOfEdge, 0));
            // Only the temporary slices and the Graphics are disposed here. The returned bitmap
            // belongs to the caller, which sets it as BackgroundImage.
            graphics.Dispose();
            edge.Dispose();
            topRightEdge.Dispose();
            center.Dispose();

            return result;
        }
      
        #endregion
        #endregion

        #region - [UI events] -
        private void NetNameViewControl_Load(object sender, EventArgs e)
        {
            this.BackgroundImage = GenerateNetBackgroundImage();

            this.BorderStyle = BorderStyle.None;
            BackgroundImageLayout = ImageLayout.Stretch;

            // Puts the description 3 pixels above the bottom edge before
            // MakeControlBottomMargin(0) adjusts it.
            descLabel.Top = this.Height - descLabel.Height - 3;
            descLabel.MakeControlBottomMargin(0);

            deleteButton.CreateControlRegion(Properties.Resources.delete_grey);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.BackgroundImage = GenerateNetBackgroundImage();
        }
        bool enableDelete;
        private System.Windows.Forms.Button deleteButton;
        /// <summary>
        /// Both the Location here and the parent's Controls use parent coordinates. Example: with
        /// the control at (100, 50), size 101 by 57, and a 20 by 20 button, the button goes to
        /// (181, 68), against the right edge and centered vertically. If Parent is null, the button
        /// is positioned and made visible but is not added anywhere.
        /// </summary>
        public bool EnableDelete
        {
            get
            {
                return enableDelete;
            }
            set
            {
                enableDelete = value;
                if (value)
                {
                    if (this.Parent != null && !this.Parent.Controls.Contains(deleteButton))
                    {
                        this.Parent.Controls.Add(deleteButton);
                        deleteButton.BringToFront();
                    }
                    deleteButton.Location = new System.Drawing.Point(this.Location.X + this.Width - deleteButton.Width, this.Location.Y + (this.Height - deleteButton.Height) / 2);
                    deleteButton.Visible = true;
                }
                else
                {
                    // Disabling only takes the button out of the parent; its Visible flag is left
                    // as it was.
                    if (this.Parent != null && this.Parent.Controls.Contains(deleteButton))
                    {
                        this.Parent.Controls.Remove(deleteButton);
                    }
                }
            }
        }

        public event EventHandler OnDelete;
        /// <summary>
        /// Raised with this control as the sender, so subscribers learn which net to delete, and
        /// with the button's own EventArgs.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (OnDelete != null)
            {
                OnDelete(this, e);
            }
        }
        #endregion
    }
}
