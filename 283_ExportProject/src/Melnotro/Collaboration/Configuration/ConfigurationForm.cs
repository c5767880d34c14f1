/*
 * A dialog that edits a Configuration. The constructor builds the controls, fills both combo boxes
 * with name/value pairs and then selects the values of the configuration passed in. OK builds a
 * new Configuration from the controls and closes with an OK result. Cancel closes and leaves the
 * original object in the Configuration property. Callers read the result from that property after
 * the dialog returns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DXP;

namespace Melnotro.Collaboration.Configuration
{
    public sealed class ConfigurationForm : ServerDialog
    {
        #region Constructors

        public ConfigurationForm(Configuration configuration)
        {
            // The font is set before InitializeComponent, so the designer layout, which
            // auto-scales by font, is built on this typeface.
            Font = new Font("Segoe UI", Font.Size);
            InitializeComponent();
            // Both data sources must exist before SelectedValue is assigned below; otherwise the
            // selections would find no matching item.
            InitializeVersionComboBox();
            InitializeMeasurementSystemComboBox();

            Configuration = configuration;
            IPCVersionComboBox.SelectedValue = Configuration.Version;
            MeasurementSystemComboBox.SelectedValue = Configuration.MeasurementSystem;
            // The control's range is 0 to 15, the same as Configuration's clamp, so this
            // assignment always falls within bounds.
            FloatingPointPrecisionNumericUpDown.Value = Configuration.FloatingPointPrecision;
        }

        #endregion

        #region Public properties

        public Configuration Configuration { get; private set; }

        #endregion
        
        #region Internal methods

        private void InitializeVersionComboBox()
        {
            // Lists every revision by its enum name, so B and A appear in declaration order.
            IPCVersionComboBox.DataSource = Enum.GetValues(typeof (Configuration.IPC2581Version))
                                                .OfType<Configuration.IPC2581Version>()
                                                .Select(i => new KeyValuePair<string, Configuration.IPC2581Version>(i.ToString(), i))
                                                .ToList();
            IPCVersionComboBox.DisplayMember = "Key";
            IPCVersionComboBox.ValueMember = "Value";
        }

        private void InitializeMeasurementSystemComboBox()
        {
            MeasurementSystemComboBox.DataSource = new[]
            {
                new KeyValuePair<string, EDimensionStyle>("Metric", EDimensionStyle.Metric),
                new KeyValuePair<string, EDimensionStyle>("Imperial", EDimensionStyle.Imperial)
            };
            MeasurementSystemComboBox.DisplayMember = "Key";
            MeasurementSystemComboBox.ValueMember = "Value";
        }

        #endregion
        
        #region Handlers

        private void OkButtonClick(object sender, EventArgs e)
        {
            // IsWiseSupport is always passed as false here, whatever the incoming configuration
            // held; precision is converted from the control's decimal value.
            Configuration = new Configuration(
                (Configuration.IPC2581Version)IPCVersionComboBox.SelectedValue,
                (EDimensionStyle)MeasurementSystemComboBox.SelectedValue,
                Convert.ToInt32(FloatingPointPrecisionNumericUpDown.Value),
                false);

            DialogResult = DialogResult.OK;
        }

        private void CancelBtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion
        
        #region Nested Types

        private System.ComponentModel.IContainer components;
        private Label IPCVersionLabel;
        private ComboBox IPCVersionComboBox;
        private Label MeasurementSystemLabel;
        private ComboBox MeasurementSystemComboBox;
        private Label FloatingPointPrecisionLabel;
        private ToolTip ToolTip;
        private NumericUpDown FloatingPointPrecisionNumericUpDown;
        private Button OkButton;
        private Button CancelBtn;
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both combo boxes use the drop-down-list style, which blocks free text, so SelectedValue
        /// is always one of the bound values. Enter triggers OK and Escape triggers Cancel through
        /// AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            IPCVersionLabel = new System.Windows.Forms.Label();
            IPCVersionComboBox = new System.Windows.Forms.ComboBox();
            MeasurementSystemLabel = new System.Windows.Forms.Label();
            MeasurementSystemComboBox = new System.Windows.Forms.ComboBox();
            FloatingPointPrecisionLabel = new System.Windows.Forms.Label();
            ToolTip = new System.Windows.Forms.ToolTip(components);
            FloatingPointPrecisionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            OkButton = new System.Windows.Forms.Button();
            CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)FloatingPointPrecisionNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // IPCVersionLabel
            // 
            IPCVersionLabel.AutoSize = true;
            IPCVersionLabel.Location = new System.Drawing.Point(12, 22);
            IPCVersionLabel.Name = "IPCVersionLabel";
            IPCVersionLabel.Size = new System.Drawing.Size(88, 13);
            IPCVersionLabel.TabIndex = 0;
            IPCVersionLabel.Text = "IPC2581 version:";
            // 
            // IPCVersionComboBox
            // 
            IPCVersionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            IPCVersionComboBox.FormattingEnabled = true;
            IPCVersionComboBox.Location = new System.Drawing.Point(150, 18);
            IPCVersionComboBox.Name = "IPCVersionComboBox";
            IPCVersionComboBox.Size = new System.Drawing.Size(80, 21);
            IPCVersionComboBox.TabIndex = 1;
            // 
            // MeasurementSystemLabel
            // 
            MeasurementSystemLabel.AutoSize = true;
            MeasurementSystemLabel.Location = new System.Drawing.Point(12, 62);
            MeasurementSystemLabel.Name = "MeasurementSystemLabel";
            MeasurementSystemLabel.Size = new System.Drawing.Size(111, 13);
            MeasurementSystemLabel.TabIndex = 0;
            MeasurementSystemLabel.Text = "Measurement System:";
            // 
            // MeasurementSystemComboBox
            // 
            MeasurementSystemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            MeasurementSystemComboBox.FormattingEnabled = true;
            MeasurementSystemComboBox.Location = new System.Drawing.Point(150, 58);
            MeasurementSystemComboBox.Name = "MeasurementSystemComboBox";
            MeasurementSystemComboBox.Size = new System.Drawing.Size(80, 21);
            MeasurementSystemComboBox.TabIndex = 1;
            // 
            // FloatingPointPrecisionLabel
            // 
            FloatingPointPrecisionLabel.AutoSize = true;
            FloatingPointPrecisionLabel.Location = new System.Drawing.Point(12, 102);
            FloatingPointPrecisionLabel.Name = "FloatingPointPrecisionLabel";
            FloatingPointPrecisionLabel.Size = new System.Drawing.Size(120, 13);
            FloatingPointPrecisionLabel.TabIndex = 2;
            FloatingPointPrecisionLabel.Text = "Floating Point Precision:";
            ToolTip.SetToolTip(FloatingPointPrecisionLabel, "Digits Count After Decimal Point");
            // 
            // FloatingPointPrecisionNumericUpDown
            // 
            FloatingPointPrecisionNumericUpDown.Location = new System.Drawing.Point(150, 98);
            FloatingPointPrecisionNumericUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            FloatingPointPrecisionNumericUpDown.Name = "FloatingPointPrecisionNumericUpDown";
            FloatingPointPrecisionNumericUpDown.Size = new System.Drawing.Size(85, 20);
            FloatingPointPrecisionNumericUpDown.TabIndex = 3;
            // 
            // OkButton
            // 
            OkButton.Location = new System.Drawing.Point(86, 150);
            OkButton.Name = "OkButton";
            OkButton.Size = new System.Drawing.Size(75, 23);
            OkButton.TabIndex = 4;
            OkButton.Text = "&OK";
            OkButton.UseVisualStyleBackColor = true;
            OkButton.Click += OkButtonClick;
            // 
            // CancelBtn
            // 
            CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelBtn.Location = new System.Drawing.Point(167, 150);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new System.Drawing.Size(75, 23);
            CancelBtn.TabIndex = 5;
            CancelBtn.Text = "&Cancel";
            CancelBtn.UseVisualStyleBackColor = true;
            CancelBtn.Click += CancelBtnClick;
            // 
            // ConfigurationForm
            // 
            AcceptButton = OkButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = CancelBtn;
            ClientSize = new System.Drawing.Size(264, 193);
            Controls.Add(IPCVersionLabel);
            Controls.Add(IPCVersionComboBox);
            Controls.Add(CancelBtn);
            Controls.Add(OkButton);
            Controls.Add(FloatingPointPrecisionNumericUpDown);
            Controls.Add(MeasurementSystemComboBox);
            Controls.Add(FloatingPointPrecisionLabel);
            Controls.Add(MeasurementSystemLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigurationForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Hello, Collaboration!";
            ((System.ComponentModel.ISupportInitialize)FloatingPointPrecisionNumericUpDown).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #endregion
    }
}
