/*
 * Shows one checkbox bound to IncludeLibRef on a ConfigurationModelMelnotro, beside a
 * question-mark image whose tooltip explains the option. FillFormData loads the flag and
 * SaveFormData stores it. The checkbox has no change handler, so edits reach the configuration
 * only through SaveFormData.
 */
using SelsaRix.UI.Properties;
using SelsaRix.UI.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelsaRix.ConfigurationStore.Models;

namespace GalroZo.UI.Controls
{
    public class LibraryReferenceSettings : BaseControl
    {
        private IContainer components;
        /// <summary>
        /// Created inside components, so Dispose releases it together with that container.
        /// </summary>
        private ToolTip libRefSettingsToolTip;
        private Panel libRefSettingsPanel;
        private CheckBox libRefSettingsCheckBox;
        private PictureBox libRefSettingsPictureBox;

        public LibraryReferenceSettings()
        {
            this.InitializeComponent();
        }

        public override void FillFormData()
        {
            // Applies only to an Melnotro configuration; other configurations leave the checkbox as
            // it was.
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                this.libRefSettingsCheckBox.Checked = configuration.IncludeLibRef;
            }
        }

        public override bool SaveFormData()
        {
            // Non-Melnotro configurations are left untouched, and true is still returned so the save
            // proceeds.
            if (this.Configuration is ConfigurationModelMelnotro configuration)
            {
                configuration.IncludeLibRef = this.libRefSettingsCheckBox.Checked;
            }

            return true;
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
        /// BeginInit and EndInit bracket the picture box setup so its image settings apply
        /// together, and layout resumes only after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.libRefSettingsToolTip = new ToolTip(this.components);
            this.libRefSettingsPanel = new Panel();
            this.libRefSettingsCheckBox = new CheckBox();
            this.libRefSettingsPictureBox = new PictureBox();
            this.libRefSettingsPanel.SuspendLayout();
            ((ISupportInitialize)this.libRefSettingsPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // libRefSettingsToolTip
            // 
            this.libRefSettingsToolTip.ShowAlways = true;
            this.libRefSettingsToolTip.AutoPopDelay = 25000;
            this.libRefSettingsToolTip.SetToolTip(this.libRefSettingsPictureBox, Resources.pbIncludeLibRef_ToolTip);
            // 
            // libRefSettingsPanel
            // 
            this.libRefSettingsPanel.AutoSize = true;
            this.libRefSettingsPanel.Controls.Add(this.libRefSettingsPictureBox);
            this.libRefSettingsPanel.Controls.Add(this.libRefSettingsCheckBox);
            this.libRefSettingsPanel.Dock = DockStyle.Fill;
            this.libRefSettingsPanel.Location = new Point(0, 0);
            this.libRefSettingsPanel.Margin = new Padding(0);
            this.libRefSettingsPanel.Name = "libRefSettingsPanel";
            this.libRefSettingsPanel.Padding = new Padding(0);
            this.libRefSettingsPanel.Size = new Size(485, 25);
            this.libRefSettingsPanel.TabIndex = 48;
            // 
            // libRefSettingsCheckBox
            // 
            this.libRefSettingsCheckBox.AutoSize = true;
            this.libRefSettingsCheckBox.Cursor = Cursors.Hand;
            this.libRefSettingsCheckBox.Location = new Point(0, 3);
            this.libRefSettingsCheckBox.Name = "libRefSettingsCheckBox";
            this.libRefSettingsCheckBox.Size = new Size(269, 21);
            this.libRefSettingsCheckBox.TabIndex = 3;
            this.libRefSettingsCheckBox.Text = "Include Library Reference as property";
            this.libRefSettingsCheckBox.UseVisualStyleBackColor = true;
            // 
            // libRefSettingsPictureBox
            // 
            this.libRefSettingsPictureBox.Image = Resources.question_mark;
            this.libRefSettingsPictureBox.ImageLocation = "";
            this.libRefSettingsPictureBox.Location = new Point(200, 0);
            this.libRefSettingsPictureBox.Margin = new Padding(0);
            this.libRefSettingsPictureBox.Name = "libRefSettingsPictureBox";
            this.libRefSettingsPictureBox.Size = new Size(10, 10);
            this.libRefSettingsPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.libRefSettingsPictureBox.TabIndex = 2;
            this.libRefSettingsPictureBox.TabStop = false;
            // 
            // LibraryReferenceSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.libRefSettingsPanel);
            this.Name = "LibraryReferenceSettings";
            this.Size = new Size(486, 25);
            this.libRefSettingsPanel.ResumeLayout(false);
            this.libRefSettingsPanel.PerformLayout();
            ((ISupportInitialize)this.libRefSettingsPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
