using System;
using System.Windows.Forms;
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;

namespace PDNAnalyzer.Implementation.View
{
    /// <summary>
    /// A load of the older schematic view (no file of this part held it; written from its callers,
    /// after its source counterpart SourceViewControl): the load's resistance, current and minimum
    /// voltage texts centred on it, its picture by status (the current picture, the resistor one
    /// for a passive load), and a load result view showing the voltage the simulation gave it.
    /// </summary>
    public class LoadViewControl
        : PinModelViewControl
        , ILoadModelView
    {
        private bool isPassive;

        public LoadViewControl()
        {
            InitializeComponent();

            ResultView = new LoadResultView
            {
                RefViewControl = this
            };
        }

        #region ILoadModelView Implementation

        /// <summary>A passive load shows its resistance, an active one its current.</summary>
        public bool IsPassive
        {
            get { return isPassive; }
            set
            {
                isPassive = value;
                resistanceLabel.Visible = value;
                currentLabel.Visible = !value;
                UpdateControls();
            }
        }

        public string ResistanceText
        {
            get { return resistanceLabel.Text; }
            set
            {
                resistanceLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(resistanceLabel);
            }
        }

        public string CurrentText
        {
            get { return currentLabel.Text; }
            set
            {
                currentLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(currentLabel);
            }
        }

        public string MinVoltageText
        {
            get { return minVoltageLabel.Text; }
            set
            {
                minVoltageLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(minVoltageLabel);
            }
        }

        /// <summary>The voltage is kept by the load result view, which draws it.</summary>
        public string ResultVoltageText
        {
            get { return (ResultView as ILoadResultView).ResultVoltageText; }
            set { (ResultView as ILoadResultView).ResultVoltageText = value; }
        }

        object IPinModelView.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        #endregion ILoadModelView Implementation

        protected override void UpdateControlLocation()
        {
            base.UpdateControlLocation();
            // The value (resistance or current) sits 1.5 label heights above the value line, the
            // minimum voltage 1.5 heights below it.
            resistanceLabel.Top = ValueLabelLocation().Y - (int)(resistanceLabel.Height * 1.5);
            currentLabel.Top = resistanceLabel.Top;
            minVoltageLabel.Top = ValueLabelLocation().Y + (int)(minVoltageLabel.Height * 1.5);
        }

        protected override void OnCurrentStatusChanged()
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            if (CurrentStatus == ControlStatus.Disabled)
                ControlUtils.CreateControlRegion(this, IsPassive ? Properties.Resources.Current_Rez_disabled : Properties.Resources.Current_disabled);
            else
                ControlUtils.CreateControlRegion(this, IsPassive ? Properties.Resources.Current_Rez_enabled : Properties.Resources.Current_enabled);

            UpdateControlLocation();
        }

        private void LoadLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on a label is the control's click.
            OnMouseClick(e);
        }

        private void LoadViewControl_Load(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void InitializeComponent()
        {
            resistanceLabel = new Label();
            currentLabel = new Label();
            minVoltageLabel = new Label();
            SuspendLayout();
            foreach (Label label in new[] { resistanceLabel, currentLabel, minVoltageLabel })
            {
                label.Anchor = AnchorStyles.None;
                label.AutoSize = true;
                label.MouseClick += new MouseEventHandler(LoadLabel_MouseClick);
                Controls.Add(label);
                Controls.SetChildIndex(label, 0);
            }
            resistanceLabel.Name = "resistanceLabel";
            resistanceLabel.Text = "resistance";
            currentLabel.Name = "currentLabel";
            currentLabel.Text = "current";
            minVoltageLabel.Name = "minVoltageLabel";
            minVoltageLabel.Text = "min voltage";
            Name = "LoadViewControl";
            Load += new EventHandler(LoadViewControl_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private Label resistanceLabel;
        private Label currentLabel;
        private Label minVoltageLabel;
    }
}
