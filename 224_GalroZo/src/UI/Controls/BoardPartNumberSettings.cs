/*
 * Shows one checkbox bound to ExportBoardPartNumber on a ConfigurationModelMelnotro, next to a
 * question-mark image that carries an explanatory tooltip. FillFormData copies the flag into the
 * checkbox and SaveFormData copies it back. No checkbox event is wired, so the configuration
 * changes only when SaveFormData runs.
 */
using SelsaRix.UI.Properties;
using SelsaRix.UI.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelsaRix.ConfigurationStore.Models;

namespace GalroZo.UI.Controls
{
    public class BoardPartNumberSettings : BaseControl
    {
        private IContainer components;
        /// <summary>
        /// Attached to the picture box, not the checkbox; it shows even when the form is inactive
        /// and stays up for 25000 ms, that is 25 seconds.
        /// </summary>
        private ToolTip includeBomPartNumberToolTip;
        private Panel includeBomPartNumberPanel;
        private CheckBox includeBomPartNumberCheckbox;
        private PictureBox includeBomPartNumberPictureBox;

        public BoardPartNumberSettings()
        {
            this.InitializeComponent();
        }

        public override void FillFormData()
        {
            // Only an Melnotro configuration carries this flag; for any other configuration the
            // checkbox keeps its current state.
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                this.includeBomPartNumberCheckbox.Checked = configuration.ExportBoardPartNumber;
            }
        }

        public override bool SaveFormData()
        {
            // For a non-Melnotro configuration nothing is written, yet the save still reports
            // success.
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                configuration.ExportBoardPartNumber = this.includeBomPartNumberCheckbox.Checked;
            }

            return true;
        }

        /// <summary>
        /// Disposing components also disposes the tooltip created in that container, while
        /// base.Dispose releases the panel and its children as child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.includeBomPartNumberToolTip = new ToolTip(this.components);
            this.includeBomPartNumberPanel = new Panel();
            this.includeBomPartNumberCheckbox = new CheckBox();
            this.includeBomPartNumberPictureBox = new PictureBox();
            this.includeBomPartNumberPanel.SuspendLayout();
            ((ISupportInitialize)this.includeBomPartNumberPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // includeBomPartNumberToolTip
            // 
            this.includeBomPartNumberToolTip.ShowAlways = true;
            this.includeBomPartNumberToolTip.AutoPopDelay = 25000;
            this.includeBomPartNumberToolTip.SetToolTip(this.includeBomPartNumberPictureBox, Resources.useMelnotroBoardSettings_ToolTip);
            // 
            // includeBomPartNumberPanel
            // 
            this.includeBomPartNumberPanel.AutoSize = true;
            this.includeBomPartNumberPanel.Controls.Add(this.includeBomPartNumberPictureBox);
            this.includeBomPartNumberPanel.Controls.Add(this.includeBomPartNumberCheckbox);
            this.includeBomPartNumberPanel.Dock = DockStyle.Fill;
            this.includeBomPartNumberPanel.Location = new Point(0, 0);
            this.includeBomPartNumberPanel.Margin = new Padding(0);
            this.includeBomPartNumberPanel.Name = "includeBomPartNumberPanel";
            this.includeBomPartNumberPanel.Padding = new Padding(0);
            this.includeBomPartNumberPanel.Size = new Size(485, 25);
            this.includeBomPartNumberPanel.TabIndex = 48;
            // 
            // includeBomPartNumberCheckbox
            // 
            this.includeBomPartNumberCheckbox.AutoSize = true;
            this.includeBomPartNumberCheckbox.Cursor = Cursors.Hand;
            this.includeBomPartNumberCheckbox.Location = new Point(0, 3);
            this.includeBomPartNumberCheckbox.Name = "includeBomPartNumberCheckbox";
            this.includeBomPartNumberCheckbox.Size = new Size(269, 21);
            this.includeBomPartNumberCheckbox.TabIndex = 3;
            this.includeBomPartNumberCheckbox.Text = "Include Board Part Number in the BOM";
            this.includeBomPartNumberCheckbox.UseVisualStyleBackColor = true;
            // 
            // includeBomPartNumberPictureBox
            // 
            this.includeBomPartNumberPictureBox.Image = Resources.question_mark;
            this.includeBomPartNumberPictureBox.ImageLocation = "";
            this.includeBomPartNumberPictureBox.Location = new Point(208, 0);
            this.includeBomPartNumberPictureBox.Margin = new Padding(0);
            this.includeBomPartNumberPictureBox.Name = "bomSettingsPictureBox";
            this.includeBomPartNumberPictureBox.Size = new Size(10, 10);
            this.includeBomPartNumberPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.includeBomPartNumberPictureBox.TabIndex = 2;
            this.includeBomPartNumberPictureBox.TabStop = false;
            // 
            // BoardPartNumberSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.includeBomPartNumberPanel);
            this.Name = "BoardPartNumberSettings";
            this.Size = new Size(486, 25);
            this.includeBomPartNumberPanel.ResumeLayout(false);
            this.includeBomPartNumberPanel.PerformLayout();
            ((ISupportInitialize)this.includeBomPartNumberPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
