/*
 * Shows one component as a bordered box with a value caption over start and end pin names. The
 * Value and EndPin setters reposition their labels after setting the text, CurrentStatus passes
 * each new status to ControlUtils, and clicks on any of the labels are re-raised as this control's
 * MouseClick.
 */
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;
using System.Drawing;
using System.Windows.Forms;

namespace PDNAnalyzer.Implementation.View
{
    public partial class ComponentViewControl : UserControl, IComponentView
    {
        string IComponentView.Name
        {
            get => this.Name;
            set => this.Name = value;
        }

        public string Value
        {
            get => valueLabel.Text;
            set 
            { 
                valueLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(valueLabel);
                ControlUtils.MakeLabelInCenterHeight(valueLabel);
            }
        }
        public string StartPin
        {
            get => startPinLabel.Text;
            set => startPinLabel.Text = value;
        }

        public string EndPin 
        { 
            get => endPinLabel.Text;
            set 
            { 
                endPinLabel.Text = value;
                // Right-aligns the label: with Width 120 and a label 42 wide, X becomes 78.
                endPinLabel.Location = new Point(Width-endPinLabel.Width, endPinLabel.Location.Y);
            }
        }

        /// <summary>
        /// Starts as Disabled, but that status is not applied to the control until CurrentStatus is
        /// set.
        /// </summary>
        private ControlStatus controlStatus = ControlStatus.Disabled;
        public ControlStatus CurrentStatus 
        { 
            get => controlStatus; 
            set
            {
                controlStatus = value;
                ControlUtils.SetControlStatus(this, controlStatus);
            }
        }

        /// <summary>
        /// Stored only; nothing here reads InNet or OutNet.
        /// </summary>
        public string InNet { get; set; }
        public string OutNet { get; set; }

        public ComponentViewControl()
        {
            InitializeComponent();
        }

        private void Label_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }
    }
}
