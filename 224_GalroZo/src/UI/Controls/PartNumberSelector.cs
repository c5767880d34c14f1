/*
 * Settings row whose drop-down offers component parameter names. FillFormData asks
 * CADPropertiesInitializing subscribers for names, adds the configured default and current
 * property, sorts the names and binds them. SaveFormData writes the chosen name back to
 * Configuration.PartNumberProperty. FillFormData must run first so that the combo box has items to
 * select from.
 */
using SelsaRix.UI.Properties;
using SelsaRix.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalroZo.UI.Controls
{
    /// <summary>
    /// Settings row that picks which component parameter is exported as the part number; the list
    /// comes from subscribers of CADPropertiesInitializing.
    /// </summary>
    public class PartNumberSelector : BaseControl
    {
        private IContainer components;
        private ToolTip partNumberSelectorToolTip;
        private Panel partNumberSelectorPanel;
        private Label partNumberSelectorLabel;
        private PictureBox partNumberSelectorPictureBox;
        private ComboBox partNumberSelectorComboBox;

        /// <summary>
        /// Raised once per FillFormData with an empty list. Subscribers add parameter names to that
        /// list, and every name they add is offered in the combo box.
        /// </summary>
        public event Action<ICollection<string>> CADPropertiesInitializing;

        public PartNumberSelector()
        {
            this.InitializeComponent();
        }

        public override void FillFormData()
        {
            List<string> properties = new List<string>();

            // With no subscriber the list stays empty and only the configured default and current
            // property are offered.
            this.CADPropertiesInitializing?.Invoke(properties);

            // Both configured names are added so the current choice is always selectable even if
            // the design lacks that parameter; the Contains checks keep duplicates out.
            if (!properties.Contains(this.Configuration.PartNumberDefault))
            {
                properties.Add(this.Configuration.PartNumberDefault);
            }

            if (!properties.Contains(this.Configuration.PartNumberProperty))
            {
                properties.Add(this.Configuration.PartNumberProperty);
            }

            // Sorting happens before binding, so the list shows alphabetically regardless of the
            // order subscribers supplied.
            properties.Sort();

            this.partNumberSelectorComboBox.DataSource = properties;
            // Selection must follow DataSource, since SelectedItem only matches items already
            // bound.
            this.partNumberSelectorComboBox.SelectedItem = this.Configuration.PartNumberProperty;
        }

        public override bool SaveFormData()
        {
            if (this.partNumberSelectorPanel.Visible)
            {
                // Skipped while the panel is hidden, leaving the stored property untouched; a null
                // selection would otherwise be written through the cast.
                this.Configuration.PartNumberProperty = this.partNumberSelectorComboBox.SelectedItem as string;
            }

            // Always reports success, because this row has no check that can reject a choice.
            return true;
        }

        /// <summary>
        /// The component container owns the tooltip, so disposing it here releases the tooltip.
        /// This happens only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the row: a label, a help icon with a tooltip and a drop-down list, all inside one
        /// panel that fills the control. The DropDownList style means only listed names can be
        /// chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.partNumberSelectorToolTip = new ToolTip(this.components);
            this.partNumberSelectorPanel = new Panel();
            this.partNumberSelectorLabel = new Label();
            this.partNumberSelectorPictureBox = new PictureBox();
            this.partNumberSelectorComboBox = new ComboBox();
            this.partNumberSelectorPanel.SuspendLayout();
            ((ISupportInitialize)this.partNumberSelectorPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // partNumberSelectorToolTip
            // 
            this.partNumberSelectorToolTip.ShowAlways = true;
            this.partNumberSelectorToolTip.AutoPopDelay = 25000;
            this.partNumberSelectorToolTip.SetToolTip(this.partNumberSelectorPictureBox, Resources.pbPnSelector_ToolTip_Melnotro);
            // 
            // partNumberSelectorPanel
            // 
            this.partNumberSelectorPanel.AutoSize = true;
            this.partNumberSelectorPanel.Controls.Add(this.partNumberSelectorPictureBox);
            this.partNumberSelectorPanel.Controls.Add(this.partNumberSelectorLabel);
            this.partNumberSelectorPanel.Controls.Add(this.partNumberSelectorComboBox);
            this.partNumberSelectorPanel.Dock = DockStyle.Fill;
            this.partNumberSelectorPanel.Location = new Point(0, 0);
            this.partNumberSelectorPanel.Margin = new Padding(0);
            this.partNumberSelectorPanel.Name = "bomSettingsPanel";
            this.partNumberSelectorPanel.Padding = new Padding(0);
            this.partNumberSelectorPanel.Size = new Size(485, 25);
            this.partNumberSelectorPanel.TabIndex = 48;
            // 
            // partNumberSelectorLabel
            // 
            this.partNumberSelectorLabel.AutoSize = true;
            this.partNumberSelectorLabel.Cursor = Cursors.Hand;
            this.partNumberSelectorLabel.Location = new Point(0, 6);
            this.partNumberSelectorLabel.Name = "bomSettingsCheckBox";
            this.partNumberSelectorLabel.Size = new Size(269, 21);
            this.partNumberSelectorLabel.TabIndex = 3;
            this.partNumberSelectorLabel.Text = "Component Parameter to use as Part Number";
            // 
            // partNumberSelectorPictureBox
            // 
            this.partNumberSelectorPictureBox.Image = Resources.question_mark;
            this.partNumberSelectorPictureBox.ImageLocation = "";
            this.partNumberSelectorPictureBox.Location = new Point(220, 0);
            this.partNumberSelectorPictureBox.Margin = new Padding(0);
            this.partNumberSelectorPictureBox.Name = "bomSettingsPictureBox";
            this.partNumberSelectorPictureBox.Size = new Size(10, 10);
            this.partNumberSelectorPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.partNumberSelectorPictureBox.TabIndex = 2;
            this.partNumberSelectorPictureBox.TabStop = false;
            // 
            // partNumberSelectorComboBox
            // 
            this.partNumberSelectorComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.partNumberSelectorComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.partNumberSelectorComboBox.Cursor = Cursors.Hand;
            this.partNumberSelectorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.partNumberSelectorComboBox.Location = new Point(235, 3);
            this.partNumberSelectorComboBox.Name = "partNumberSelectorComboBox";
            this.partNumberSelectorComboBox.Size = new Size(145, 24);
            this.partNumberSelectorComboBox.TabIndex = 42;
            // 
            // PartNumberSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.partNumberSelectorPanel);
            this.Name = "partNumberSelector";
            this.Size = new Size(486, 25);
            this.partNumberSelectorPanel.ResumeLayout(false);
            this.partNumberSelectorPanel.PerformLayout();
            ((ISupportInitialize)this.partNumberSelectorPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
