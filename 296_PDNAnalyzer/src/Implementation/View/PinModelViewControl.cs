/*
 * A tall user control that shows a power pin description at the top, a ground pin description at
 * the bottom, and a values label or a delete button depending on CurrentStatus. An optional
 * IResultView can be attached. When it is visible and enabled, UpdateControlLocation centers it
 * over the top edge of this control in the parent's coordinates and moves the labels below it.
 * MakeResultViewVisible toggles the result view and, when it is a Control, adds it to this
 * control's parent. Virtual hooks and ValueLabelLocation let subclasses change the layout and
 * respond to status changes.
 */
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDNAnalyzer.Implementation.View
{
    public partial class PinModelViewControl : UserControl, IPinModelView
    {
        #region - [public members] -
        public PinModelViewControl()
        {
            InitializeComponent();
        }
        #region - [IPinModelView methods] -
        /// <summary>
        /// Called at the end of the CurrentStatus setter, after label and button visibility have
        /// been updated, so an override sees the final state.
        /// </summary>
        protected virtual void OnCurrentStatusChanged()
        { 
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
                controlStatus = value;
                ControlUtils.SetControlStatus(this, controlStatus);

                // The values label and the delete button are mutually exclusive: the values show
                // in every status except Defined, and the delete button only in Defined.
                valuesLabel.Visible = controlStatus != ControlStatus.Defined;
                deleteButton.Visible = controlStatus == ControlStatus.Defined;

                OnCurrentStatusChanged();
            }
        }
       
        /// <summary>
        /// Texts longer than 40 characters are cut to 40 and "..." is appended, giving at most 43
        /// characters. value must not be null, since Length is read from it.
        /// </summary>
        public string PowerPinDesc
        {
            get 
            {
                return powerPinLabel.Text;
            }
            set
            {
                powerPinLabel.Text = value;
                if (value.Length > 40)
                {
                    powerPinLabel.Text = value.Substring(0, 40) + "...";
                }
                powerPinLabel.MakeLabelInCenterWidth();
            }
        }

        public string GroundPinDesc
        {
            get
            {
                return groundPinLabel.Text;
            }
            // A 16-character text such as "ABCDEFGHIJKLMNOP" becomes "ABCDEFGHIJKL..." (12
            // characters plus "..." is 15). A text of exactly 15 characters is kept as it is.
            set
            {
                groundPinLabel.Text = value;
                if (groundPinLabel.Text.Length > 15)
                {
                    groundPinLabel.Text = value.Substring(0, 12) + "...";
                }
                groundPinLabel.MakeLabelInCenterWidth();
            }
        }

        protected Point ValueLabelLocation()
        {
            return valuesLabel.Location;
        }

        /// <summary>
        /// Example for the default 202 by 342 size and a 27 by 27 button: Left is 101 - 13 = 88 and
        /// Top is 342 - 27 = 315, which puts the button centered on the bottom edge.
        /// </summary>
        protected virtual void UpdateControlLocation()
        {
            valuesLabel.MakeLabelInCenterWidth();
            valuesLabel.MakeLabelInCenterHeight();

            powerPinLabel.MakeLabelInCenterWidth();
            groundPinLabel.MakeLabelInCenterWidth();

            deleteButton.Left = this.Width / 2 - deleteButton.Width / 2;
            deleteButton.Top = this.Height - deleteButton.Height;

            groundPinLabel.MakeControlBottomMargin(GraphicConstants.BottomMargin * 2);

            // ResultView's location is computed from this.Left and this.Top, so both share the
            // parent's coordinates. The result view rises TopMargin above this control, and the
            // power label starts at ResultView.Height to clear it.
            if (ResultView != null && ResultView.Visible && ResultView.EnableResult)
            {
                ResultView.UpdateImage();
                ResultView.Location = new Point(this.Left + this.Width / 2 - ResultView.Width / 2, this.Top - GraphicConstants.TopMargin);
                powerPinLabel.Top = ResultView.Height;

                // This replaces the centered Top set above. Example: with top at 50, a height of
                // 342 and a 13-pixel label, Top is 196 - 26 = 170.
                int top = ResultView.Height - GraphicConstants.TopMargin;
                int bottom = this.Height;
                valuesLabel.Top = (bottom + top) / 2 - 2 * valuesLabel.Height;
            }
            else
            {
                powerPinLabel.Top = GraphicConstants.TopMargin * 3 / 2;
            }
        }
        #endregion
        #endregion

        #region - [UI events] -

        private void PinModelViewControl_Load(object sender, EventArgs e)
        {
            deleteButton.CreateControlRegion(Properties.Resources.delete_grey);
            UpdateControlLocation();
        }

        private void PinModelViewControl_Paint(object sender, PaintEventArgs e)
        {
        }
        private bool isPassCriteria = false;
        public bool IsPassCriteria
        {
            get
            {
                return isPassCriteria;
            }
            set
            {
                isPassCriteria = value;
                // Passed on to the result view so it can redraw its pass or fail state. A result
                // view attached later does not receive the stored value until this is set again.
                if (ResultView != null)
                {
                    ResultView.IsPassCriteria = isPassCriteria;
                }
            }
        }
        #region - IPinModelView -
        /// <summary>
        /// An explicit implementation that maps the interface's Tag onto Control.Tag, so both names
        /// read and write the same value.
        /// </summary>
        object IPinModelView.Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        public event EventHandler OnDelete;

        public IResultView ResultView { get; set; }
        #endregion
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (OnDelete != null)
            {
                OnDelete(this, new EventArgs());
            }
        }
        private void Label_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        /// <summary>
        /// Layout is recomputed before the control is added, so the result view already has its
        /// place over this control. Hiding it does not take it out of the parent, and nothing is
        /// added when Parent is null.
        /// </summary>
        public void MakeResultViewVisible(bool visible)
        {
            if (ResultView != null)
            {
                ResultView.Visible = visible;
                if (ResultView is Control)
                {
                    UpdateControlLocation();
                    Control resultControl = (Control)ResultView;
                    if (resultControl.Visible)
                    {
                        if (this.Parent != null && !this.Parent.Controls.Contains(resultControl))
                        {
                            this.Parent.Controls.Add(resultControl);
                        }
                        resultControl.BringToFront();
                    }
                }
            }
        }
        #endregion

        private void PinModelViewControl_MouseHover(object sender, EventArgs e)
        {
        }

        private void PinModelViewControl_MouseLeave(object sender, EventArgs e)
        {
        }
    }
}
