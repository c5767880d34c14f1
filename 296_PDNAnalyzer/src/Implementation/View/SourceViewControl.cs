/*
 * A WinForms control for a source element that shapes its region from an enabled or disabled image
 * and shows labels for voltage, resistance and three maximum currents. It owns a SourceResultView
 * that carries the result texts. Layout runs once on Load and again on each status change. Both
 * paths go through UpdateControls, which reshapes the region and then calls UpdateControlLocation
 * to restack the labels.
 */
using System;
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Properties;
using Svg;
using System.Windows.Forms;
using System.Resources;


namespace PDNAnalyzer.Implementation.View
{
    public class SourceViewControl
        : PinModelViewControl
        , ISourceModelView
    {
        /// <summary>
        /// Each instance gets its own result view, whose RefViewControl points back at this
        /// control, and stores it in the inherited ResultView.
        /// </summary>
        public SourceViewControl()
        {
            InitializeComponent();

            var sourceResultView = new SourceResultView
            {
                RefViewControl = this
            };

            ResultView = sourceResultView;
        }

        #region ISourceModelView Implementation

        /// <summary>
        /// The labels are AutoSize, so their width changes with the text. Each setter here and
        /// below therefore re-centers its label across the control's width right after the text
        /// changes.
        /// </summary>
        public string VoltageText
        {
            get { return voltageLabel.Text; }

            set
            {
                voltageLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(voltageLabel);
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

        public string MaxCurrentText
        {
            get { return maxCurrentLabel.Text; }

            set
            {
                maxCurrentLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(maxCurrentLabel);
            }
        }

        public string MaxPwrPinCurrentText
        {
            get { return maxPwrPinCurrentLabel.Text; }

            set
            {
                maxPwrPinCurrentLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(maxPwrPinCurrentLabel);
            }
        }

        public string MaxGndPinCurrentText
        {
            get { return maxGndPinCurrentLabel.Text; }

            set
            {
                maxGndPinCurrentLabel.Text = value;
                ControlUtils.MakeLabelInCenterWidth(maxGndPinCurrentLabel);
            }
        }

        /// <summary>
        /// These texts live in the result view, not here. Reads and writes depend on ResultView
        /// still holding an ISourceResultView; with any other value the as cast yields null and the
        /// access throws.
        /// </summary>
        public string ResultCurrentText
        {
            get
            {
                return (ResultView as ISourceResultView).ResultCurrentText;
            }

            set
            {
                (ResultView as ISourceResultView).ResultCurrentText = value;
            }
        }

        public string ResultPwrPinCurrentText
        {
            get
            {
                return (ResultView as ISourceResultView).ResultPwrPinCurrentText;
            }

            set
            {
                (ResultView as ISourceResultView).ResultPwrPinCurrentText = value;
            }
        }

        public string ResultGndPinCurrentText
        {
            get
            {
                return (ResultView as ISourceResultView).ResultGndPinCurrentText;
            }

            set
            {
                (ResultView as ISourceResultView).ResultGndPinCurrentText = value;
            }
        }

        public bool IsPassCurrentCriteria { get; set; }
        public bool IsPassPwrPinCurrentCriteria { get; set; }
        public bool IsPassGndPinCurrentCriteria { get; set; }

        #endregion ISourceModelView Implementation

        #region IPinModelView Implementation

        object IPinModelView.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        #endregion IPinModelView Implementation

        #region Event Handler

        /// <summary>
        /// Sets placeholder texts, which also re-centers the labels, and then positions them around
        /// the middle. With Height 200 and label height 13, the bottom margins are 106 for
        /// resistance, 113 for voltage and 100 - 13 - 6 = 81 for max current. The two pin-current
        /// labels are stacked directly below max current.
        /// </summary>
        private void SourceViewControl_Load(object sender
            , EventArgs e)
        {
            VoltageText = "voltage";
            ResistanceText = "resistance";
            MaxCurrentText = "max current";
            MaxPwrPinCurrentText = "max pwr pin current";
            MaxGndPinCurrentText = "max gnd pin current";

            ControlUtils.MakeControlBottomMargin(this.resistanceLabel, Height / 2 + this.resistanceLabel.Height / 2);
            ControlUtils.MakeControlBottomMargin(this.voltageLabel, Height / 2 + this.voltageLabel.Height);

            ControlUtils.MakeControlBottomMargin(maxCurrentLabel
                , Height / 2 - maxCurrentLabel.Height - maxCurrentLabel.Height / 2);

            maxPwrPinCurrentLabel.Top = maxCurrentLabel.Top + maxCurrentLabel.Height;
            maxGndPinCurrentLabel.Top = maxPwrPinCurrentLabel.Top + maxPwrPinCurrentLabel.Height;

            UpdateControls();
        }

        #endregion Event Handler

        #region Functions

        /// <summary>
        /// Places voltage 1.5 label heights above the base value label position and max current the
        /// same distance below it. Each pin-current label sits one label height lower than the one
        /// before. With Y 100 and height 13, 19.5 truncates to 19, giving tops of 81, 119, 132 and
        /// 145.
        /// </summary>
        protected override void UpdateControlLocation()
        {
            base.UpdateControlLocation();
            this.voltageLabel.Top = ValueLabelLocation().Y - (int)(this.voltageLabel.Height * 1.5);

            this.maxCurrentLabel.Top = ValueLabelLocation().Y + (int)(this.maxCurrentLabel.Height * 1.5);
            this.maxPwrPinCurrentLabel.Top = maxCurrentLabel.Top + maxCurrentLabel.Height;
            this.maxGndPinCurrentLabel.Top = maxPwrPinCurrentLabel.Top + maxPwrPinCurrentLabel.Height;
        }

        /// <summary>
        /// A disabled status uses the disabled image for the region, and every other status uses
        /// the enabled image regardless of hovered. The labels are restacked afterwards.
        /// </summary>
        private void UpdateControls(bool hovered = false)
        {
            if (CurrentStatus == ControlStatus.Disabled)
            {
                ControlUtils.CreateControlRegion(this, Properties.Resources.battery_disabled);
            }
            else
            {
                if (hovered)
                {
                    ControlUtils.CreateControlRegion(this, Properties.Resources.battery_enabled);
                }
                else
                {
                    ControlUtils.CreateControlRegion(this, Properties.Resources.battery_enabled);
                }
            }

            UpdateControlLocation();
        }

        protected override void OnCurrentStatusChanged()
        {
            UpdateControls();
        }

        #endregion Functions
       
        #region Event Handler

        private void SourceLabels_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A click on a label raises this control's MouseClick, so clicking the text counts as
        /// clicking the control.
        /// </summary>
        private void SourceLabel_MouseClick(object sender, MouseEventArgs e)
        {
            //
            // Invoke Current UserControl's MouseOnClick event
            //
            OnMouseClick(e);
        }

        private void SourceViewControl_MouseHover(object sender, EventArgs e)
        {
        }

        private void SourceViewControl_MouseLeave(object sender, EventArgs e)
        {
        }


        #endregion Event Handler

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Load and UpdateControlLocation override the fixed designer positions set here.
        /// resistanceLabel starts hidden. The SetChildIndex calls bring each label in turn to the
        /// front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            voltageLabel = new System.Windows.Forms.Label();
            resistanceLabel = new System.Windows.Forms.Label();
            maxCurrentLabel = new System.Windows.Forms.Label();
            maxPwrPinCurrentLabel = new System.Windows.Forms.Label();
            maxGndPinCurrentLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // voltageLabel
            // 
            voltageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            voltageLabel.AutoSize = true;
            voltageLabel.Location = new System.Drawing.Point(73, 122);
            voltageLabel.Name = "voltageLabel";
            voltageLabel.Size = new System.Drawing.Size(42, 13);
            voltageLabel.TabIndex = 2;
            voltageLabel.Text = "voltage";
            voltageLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(SourceLabel_MouseClick);
            // 
            // resistanceLabel
            // 
            resistanceLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            resistanceLabel.AutoSize = true;
            resistanceLabel.Location = new System.Drawing.Point(71, 135);
            resistanceLabel.Name = "resistanceLabel";
            resistanceLabel.Size = new System.Drawing.Size(60, 13);
            resistanceLabel.TabIndex = 3;
            resistanceLabel.Text = "Resistance";
            resistanceLabel.Visible = false;
            resistanceLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(SourceLabel_MouseClick);
            // 
            // maxCurrentLabel
            // 
            maxCurrentLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            maxCurrentLabel.AutoSize = true;
            maxCurrentLabel.Location = new System.Drawing.Point(71, 185);
            maxCurrentLabel.Name = "maxCurrentLabel";
            maxCurrentLabel.Size = new System.Drawing.Size(64, 13);
            maxCurrentLabel.TabIndex = 4;
            maxCurrentLabel.Text = "Max Current";
            maxCurrentLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(SourceLabel_MouseClick);
            // 
            // maxPwrPinCurrentLabel
            // 
            maxPwrPinCurrentLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            maxPwrPinCurrentLabel.AutoSize = true;
            maxPwrPinCurrentLabel.Location = new System.Drawing.Point(73, 198);
            maxPwrPinCurrentLabel.Name = "maxPwrPinCurrentLabel";
            maxPwrPinCurrentLabel.Size = new System.Drawing.Size(100, 13);
            maxPwrPinCurrentLabel.TabIndex = 5;
            maxPwrPinCurrentLabel.Text = "Max pwr pin current";
            maxPwrPinCurrentLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(SourceLabel_MouseClick);
            // 
            // maxGndPinCurrentLabel
            // 
            maxGndPinCurrentLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            maxGndPinCurrentLabel.AutoSize = true;
            maxGndPinCurrentLabel.Location = new System.Drawing.Point(74, 211);
            maxGndPinCurrentLabel.Name = "maxGndPinCurrentLabel";
            maxGndPinCurrentLabel.Size = new System.Drawing.Size(101, 13);
            maxGndPinCurrentLabel.TabIndex = 9;
            maxGndPinCurrentLabel.Text = "Max gnd pin current";
            maxGndPinCurrentLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(SourceLabel_MouseClick);
            // 
            // SourceViewControl
            // 
            
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(maxGndPinCurrentLabel);
            Controls.Add(maxPwrPinCurrentLabel);
            Controls.Add(maxCurrentLabel);
            Controls.Add(resistanceLabel);
            Controls.Add(voltageLabel);
            Name = "SourceViewControl";
            Load += new System.EventHandler(SourceViewControl_Load);
            MouseLeave += new System.EventHandler(SourceViewControl_MouseLeave);
            MouseHover += new System.EventHandler(SourceViewControl_MouseHover);
            Controls.SetChildIndex(voltageLabel, 0);
            Controls.SetChildIndex(resistanceLabel, 0);
            Controls.SetChildIndex(maxCurrentLabel, 0);
            Controls.SetChildIndex(maxPwrPinCurrentLabel, 0);
            Controls.SetChildIndex(maxGndPinCurrentLabel, 0);
            
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label resistanceLabel;
        private System.Windows.Forms.Label voltageLabel;
        private System.Windows.Forms.Label maxCurrentLabel;
        private System.Windows.Forms.Label maxPwrPinCurrentLabel;
        private System.Windows.Forms.Label maxGndPinCurrentLabel;
        private System.ComponentModel.IContainer components = null;

        #endregion Component Designer generated code
    }
}
