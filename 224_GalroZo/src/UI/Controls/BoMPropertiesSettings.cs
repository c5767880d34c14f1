/*
 * Shows one checkbox bound to UseMelnotroBillOfMeterialSettings on a ConfigurationModelMelnotro,
 * beside a question-mark image whose tooltip explains it. FillFormData copies the flag into the
 * checkbox. The flag is written back on every checkbox change and again by SaveFormData. For any
 * other configuration type nothing is read or written.
 */
using SelsaRix.UI.Properties;
using SelsaRix.UI.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelsaRix.ConfigurationStore.Models;

namespace GalroZo.UI.Controls
{
    public class BoMPropertiesSettings : BaseControl
    {
        private IContainer components;
        private ToolTip bomSettingsToolTip;
        private Panel bomSettingsPanel;
        private CheckBox bomSettingsCheckBox;
        private PictureBox bomSettingsPictureBox;

        public BoMPropertiesSettings()
        {
            this.InitializeComponent();
        }

        public override void FillFormData()
        {
            // Setting Checked raises CheckedChanged when the value differs, so SaveBomSettings
            // runs and writes that same value straight back.
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                this.bomSettingsCheckBox.Checked = configuration.UseMelnotroBillOfMeterialSettings;
            }
        }

        public override bool SaveFormData()
        {
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                configuration.UseMelnotroBillOfMeterialSettings = this.bomSettingsCheckBox.Checked;
            }

            return true;
        }

        /// <summary>
        /// Wired to CheckedChanged, so the configuration changes as soon as the user clicks, before
        /// any SaveFormData call.
        /// </summary>
        private void SaveBomSettings(object sender, EventArgs e)
        {
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                configuration.UseMelnotroBillOfMeterialSettings = this.bomSettingsCheckBox.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while all children are set up, then resumes panel first and the
        /// control last, so sizes are computed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.bomSettingsToolTip = new ToolTip(this.components);
            this.bomSettingsPanel = new Panel();
            this.bomSettingsCheckBox = new CheckBox();
            this.bomSettingsPictureBox = new PictureBox();
            this.bomSettingsPanel.SuspendLayout();
            ((ISupportInitialize)this.bomSettingsPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // bomSettingsToolTip
            // 
            this.bomSettingsToolTip.ShowAlways = true;
            this.bomSettingsToolTip.AutoPopDelay = 25000;
            this.bomSettingsToolTip.SetToolTip(this.bomSettingsPictureBox, Resources.useMelnotroBoMSettings_ToolTip);
            // 
            // bomSettingsPanel
            // 
            this.bomSettingsPanel.AutoSize = true;
            this.bomSettingsPanel.Controls.Add(this.bomSettingsPictureBox);
            this.bomSettingsPanel.Controls.Add(this.bomSettingsCheckBox);
            this.bomSettingsPanel.Dock = DockStyle.Fill;
            this.bomSettingsPanel.Location = new Point(0, 0);
            this.bomSettingsPanel.Margin = new Padding(0);
            this.bomSettingsPanel.Name = "bomSettingsPanel";
            this.bomSettingsPanel.Padding = new Padding(0);
            this.bomSettingsPanel.Size = new Size(485, 25);
            this.bomSettingsPanel.TabIndex = 48;
            // 
            // bomSettingsCheckBox
            // 
            this.bomSettingsCheckBox.AutoSize = true;
            this.bomSettingsCheckBox.Cursor = Cursors.Hand;
            this.bomSettingsCheckBox.Location = new Point(0, 3);
            this.bomSettingsCheckBox.Name = "bomSettingsCheckBox";
            this.bomSettingsCheckBox.Size = new Size(269, 21);
            this.bomSettingsCheckBox.TabIndex = 3;
            this.bomSettingsCheckBox.Text = "Use Melnotro Bill Of Materials settings";
            this.bomSettingsCheckBox.UseVisualStyleBackColor = true;
            this.bomSettingsCheckBox.CheckedChanged += new EventHandler(this.SaveBomSettings);
            // 
            // bomSettingsPictureBox
            // 
            this.bomSettingsPictureBox.Image = Resources.question_mark;
            this.bomSettingsPictureBox.ImageLocation = "";
            this.bomSettingsPictureBox.Location = new Point(188, 0);
            this.bomSettingsPictureBox.Margin = new Padding(0);
            this.bomSettingsPictureBox.Name = "bomSettingsPictureBox";
            this.bomSettingsPictureBox.Size = new Size(10, 10);
            this.bomSettingsPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.bomSettingsPictureBox.TabIndex = 2;
            this.bomSettingsPictureBox.TabStop = false;
            // 
            // BoMPropertiesSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.bomSettingsPanel);
            this.Name = "BoMPropertiesSettings";
            this.Size = new Size(486, 25);
            this.Margin = new Padding(5, 5, 0, 0);
            this.bomSettingsPanel.ResumeLayout(false);
            this.bomSettingsPanel.PerformLayout();
            ((ISupportInitialize)this.bomSettingsPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
