/*
 * A WinForms control that edits the worst-case highlighting settings held by a highlighting Helper
 * and steps through the locations that helper reports. The control stays disabled until SetHelper
 * supplies a helper. SetHelper copies the settings into the controls and only then attaches the
 * change handlers. A change to a checkbox or radio button writes all three choices back into the
 * settings, refreshes the helper and updates the navigation controls. The navigation buttons call
 * the helper directly and then redraw the navigation state, including the current place, value and
 * unit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PDNA.Common;

namespace PDNAnalyzer.Source_Code.WorstCasesHighlighting
{
    public class WorstCasesHighlightingPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private GroupBox ScopeGroupBox;
        private RadioButton DesignRadioButton;
        private RadioButton InViewRadioButton;
        private GroupBox FilterGroupBox;
        private RadioButton MinimaRadioButton;
        private RadioButton MaximaRadioButton;
        private CheckBox HighlightWorstCasesCheckBox;
        private GroupBox WorstCasesHighlightingGroupBox;
        private Button NavigateToLocationButton;
        private Button NextLocationButton;
        private Button PrevLocationButton;
        private TextBox PlaceNumTextBox;
        private Button MinMaxButton;
        private Label ValueLabel;
        private Label ValueName;
        private TextBox ValueTextBox;

        /// <summary>
        /// Set only by SetHelper; every handler and update method dereferences it, so it must be
        /// set before any of them runs.
        /// </summary>
        public Helper HighlightingHelper { get; private set; }

        public WorstCasesHighlightingPanel()
        {
            InitializeComponent();
            // No change handlers are attached at this point, so control changes cannot reach the
            // still unset helper.
            WorstCasesHighlightingGroupBox.Enabled = false;
        }

        public void SetHelper(Helper highlightingHelper)
        {
            HighlightingHelper = highlightingHelper;
            UpdateViewFromSettings();
            UpdateNavigationContours();
            WorstCasesHighlightingGroupBox.Enabled = true;
        }
        private void FilterChanged(object sender, EventArgs e)
        {
            UpdateSettingsFromView();
        }

        private void ScopeChanged(object sender, EventArgs e)
        {
            UpdateSettingsFromView();
        }

        private void NeedHighlightChanged(object sender, EventArgs e)
        {
            UpdateSettingsFromView();
        }

        private void SetDelegates()
        {
            // Removing first keeps each handler attached only once, even if this method runs
            // repeatedly.
            RemoveDelegates();
            DesignRadioButton.CheckedChanged += ScopeChanged;
            InViewRadioButton.CheckedChanged += ScopeChanged;
            MaximaRadioButton.CheckedChanged += FilterChanged;
            MinimaRadioButton.CheckedChanged += FilterChanged;
            HighlightWorstCasesCheckBox.CheckedChanged += NeedHighlightChanged;
        }

        private void RemoveDelegates()
        {
            DesignRadioButton.CheckedChanged -= ScopeChanged;
            InViewRadioButton.CheckedChanged -= ScopeChanged;
            MaximaRadioButton.CheckedChanged -= FilterChanged;
            MinimaRadioButton.CheckedChanged -= FilterChanged;
            HighlightWorstCasesCheckBox.CheckedChanged -= NeedHighlightChanged;
        }

        private void UpdateViewFromSettings()
        {
            // Handlers are detached while the controls are loaded from the settings, so these
            // programmatic changes neither write back nor trigger a refresh.
            RemoveDelegates();
            DesignRadioButton.Checked = HighlightingHelper.HighlightingSettings.ScopeFrom == WorstCasesHighlightingSettings.Scope.Design;
            InViewRadioButton.Checked = HighlightingHelper.HighlightingSettings.ScopeFrom == WorstCasesHighlightingSettings.Scope.InView;
            MaximaRadioButton.Checked = HighlightingHelper.HighlightingSettings.FilterBy == WorstCasesHighlightingSettings.Filter.Maxima;
            MinimaRadioButton.Checked = HighlightingHelper.HighlightingSettings.FilterBy == WorstCasesHighlightingSettings.Filter.Minima;
            HighlightWorstCasesCheckBox.Checked = HighlightingHelper.HighlightingSettings.NeedHighlight;
            SetDelegates();
        }

        public bool CheckChanges()
        {
            // The radio state is read as Maxima when MaximaRadioButton is checked and as Minima
            // otherwise; the scope likewise reads as InView unless DesignRadioButton is checked.
            if (HighlightingHelper.HighlightingSettings.FilterBy != (MaximaRadioButton.Checked ? WorstCasesHighlightingSettings.Filter.Maxima : WorstCasesHighlightingSettings.Filter.Minima))
            {
                return true;
            }

            if (HighlightingHelper.HighlightingSettings.ScopeFrom != (DesignRadioButton.Checked ? WorstCasesHighlightingSettings.Scope.Design : WorstCasesHighlightingSettings.Scope.InView))
            {
                return true;
            }

            if (HighlightingHelper.HighlightingSettings.NeedHighlight != HighlightWorstCasesCheckBox.Checked)
            {
                return true;
            }

            return false;
        }
        public void ForcedUpdate()
        {
            // Writes the controls into the settings and refreshes the helper even when nothing
            // differs.
            UpdateSettingsFromView(true);
        }
        private void UpdateSettingsFromView(bool forced = false)
        {
            // A CheckedChanged event that finds the settings already matching the controls returns
            // here without refreshing the helper again.
            if (!forced && !CheckChanges())
            {
                return;
            }

            HighlightingHelper.HighlightingSettings.FilterBy = MaximaRadioButton.Checked ? WorstCasesHighlightingSettings.Filter.Maxima : WorstCasesHighlightingSettings.Filter.Minima;
            HighlightingHelper.HighlightingSettings.ScopeFrom = DesignRadioButton.Checked ? WorstCasesHighlightingSettings.Scope.Design : WorstCasesHighlightingSettings.Scope.InView;
            HighlightingHelper.HighlightingSettings.NeedHighlight = HighlightWorstCasesCheckBox.Checked;

            // Runs only after all three settings are written, so the refresh sees the new
            // combination at once.
            HighlightingHelper.Refresh(Helper.ResetMode.NotReset, false);

            UpdateNavigationContours();
        }


        private void NavigateToLocationButton_Click(object sender, EventArgs e)
        {
            HighlightingHelper.Navigate();
            UpdateNavigationContours();
        }

        private void PrevLocationButton_Click(object sender, EventArgs e)
        {
            HighlightingHelper.ShowPrev();
            UpdateNavigationContours();
        }

        private void NextLocationButton_Click(object sender, EventArgs e)
        {
            HighlightingHelper.ShowNext();
            UpdateNavigationContours();
        }

        private void MinMaxButton_Click(object sender, EventArgs e)
        {
            HighlightingHelper.GoToFirst(true);
            UpdateNavigationContours();
        }

        private void UpdateNavigationContours()
        {
            int locationsCount = HighlightingHelper.TotalLocationsCount;
            bool containLocations = locationsCount > 0;

            // With 3 locations, index 0 enables only Next, index 2 enables only Previous, and
            // index 1 enables both; with no locations both stay disabled.
            PrevLocationButton.Enabled = containLocations && (HighlightingHelper.CurrentLocationIndex) > 0;
            NextLocationButton.Enabled = containLocations && (HighlightingHelper.CurrentLocationIndex) < (locationsCount - 1);
            MinMaxButton.Enabled = (locationsCount > 0);
            // The button is labelled Best when minima are selected and Worst otherwise, matching
            // the filter the helper ranks by.
            MinMaxButton.Text = HighlightingHelper.HighlightingSettings.FilterBy == WorstCasesHighlightingSettings.Filter.Minima ? "Best" : "Worst";

            // The place number is shown 1-based, so index 0 displays 1. A negative index leaves
            // the previous text in place.
            if (HighlightingHelper.CurrentLocationIndex >= 0)
            {
                PlaceNumTextBox.Text = (HighlightingHelper.CurrentLocationIndex + 1).ToString();
            }

            ValueTextBox.Text = StringUtils.DoubleToEngineerString(HighlightingHelper.CurrentLocationValue, 3);
            // The unit label follows the visualised mesh kind: volts for the voltage mesh,
            // otherwise the current density unit string from the settings.
            if (HighlightingHelper.Simulator.Settings.Visualisation.LoadMeshKind == Data.Settings.VisualisationSettings.MeshKind.Voltage)
            {
                ValueName.Text = "V";
            }
            else
            {
                ValueName.Text = HighlightingHelper.Simulator.Settings.Visualisation.GetCurrentDensityUnitString();
            }
        }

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ScopeGroupBox = new System.Windows.Forms.GroupBox();
            this.DesignRadioButton = new System.Windows.Forms.RadioButton();
            this.InViewRadioButton = new System.Windows.Forms.RadioButton();
            this.FilterGroupBox = new System.Windows.Forms.GroupBox();
            this.MinimaRadioButton = new System.Windows.Forms.RadioButton();
            this.MaximaRadioButton = new System.Windows.Forms.RadioButton();
            this.HighlightWorstCasesCheckBox = new System.Windows.Forms.CheckBox();
            this.WorstCasesHighlightingGroupBox = new System.Windows.Forms.GroupBox();
            this.MinMaxButton = new System.Windows.Forms.Button();
            this.ValueLabel = new System.Windows.Forms.Label();
            this.ValueName = new System.Windows.Forms.Label();
            this.ValueTextBox = new System.Windows.Forms.TextBox();
            this.PlaceNumTextBox = new System.Windows.Forms.TextBox();
            this.NextLocationButton = new System.Windows.Forms.Button();
            this.PrevLocationButton = new System.Windows.Forms.Button();
            this.NavigateToLocationButton = new System.Windows.Forms.Button();
            this.ScopeGroupBox.SuspendLayout();
            this.FilterGroupBox.SuspendLayout();
            this.WorstCasesHighlightingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ScopeGroupBox
            // 
            this.ScopeGroupBox.Controls.Add(this.DesignRadioButton);
            this.ScopeGroupBox.Controls.Add(this.InViewRadioButton);
            this.ScopeGroupBox.Location = new System.Drawing.Point(80, 32);
            this.ScopeGroupBox.Name = "ScopeGroupBox";
            this.ScopeGroupBox.Size = new System.Drawing.Size(68, 66);
            this.ScopeGroupBox.TabIndex = 3;
            this.ScopeGroupBox.TabStop = false;
            this.ScopeGroupBox.Text = "Scope";
            // 
            // DesignRadioButton
            // 
            this.DesignRadioButton.AutoSize = true;
            this.DesignRadioButton.Location = new System.Drawing.Point(6, 42);
            this.DesignRadioButton.Name = "DesignRadioButton";
            this.DesignRadioButton.Size = new System.Drawing.Size(58, 17);
            this.DesignRadioButton.TabIndex = 1;
            this.DesignRadioButton.TabStop = true;
            this.DesignRadioButton.Text = "Design";
            this.DesignRadioButton.UseVisualStyleBackColor = true;

            // 
            // InViewRadioButton
            // 
            this.InViewRadioButton.AutoSize = true;
            this.InViewRadioButton.Location = new System.Drawing.Point(6, 19);
            this.InViewRadioButton.Name = "InViewRadioButton";
            this.InViewRadioButton.Size = new System.Drawing.Size(60, 17);
            this.InViewRadioButton.TabIndex = 0;
            this.InViewRadioButton.TabStop = true;
            this.InViewRadioButton.Text = "In View";
            this.InViewRadioButton.UseVisualStyleBackColor = true;

            // 
            // FilterGroupBox
            // 
            this.FilterGroupBox.Controls.Add(this.MinimaRadioButton);
            this.FilterGroupBox.Controls.Add(this.MaximaRadioButton);
            this.FilterGroupBox.Location = new System.Drawing.Point(6, 32);
            this.FilterGroupBox.Name = "FilterGroupBox";
            this.FilterGroupBox.Size = new System.Drawing.Size(68, 66);
            this.FilterGroupBox.TabIndex = 2;
            this.FilterGroupBox.TabStop = false;
            this.FilterGroupBox.Text = "Filter";
            // 
            // MinimaRadioButton
            // 
            this.MinimaRadioButton.AutoSize = true;
            this.MinimaRadioButton.Location = new System.Drawing.Point(6, 42);
            this.MinimaRadioButton.Name = "MinimaRadioButton";
            this.MinimaRadioButton.Size = new System.Drawing.Size(58, 17);
            this.MinimaRadioButton.TabIndex = 1;
            this.MinimaRadioButton.TabStop = true;
            this.MinimaRadioButton.Text = "Minima";
            this.MinimaRadioButton.UseVisualStyleBackColor = true;
            // 
            // MaximaRadioButton
            // 
            this.MaximaRadioButton.AutoSize = true;
            this.MaximaRadioButton.Location = new System.Drawing.Point(6, 19);
            this.MaximaRadioButton.Name = "MaximaRadioButton";
            this.MaximaRadioButton.Size = new System.Drawing.Size(61, 17);
            this.MaximaRadioButton.TabIndex = 0;
            this.MaximaRadioButton.TabStop = true;
            this.MaximaRadioButton.Text = "Maxima";
            this.MaximaRadioButton.UseVisualStyleBackColor = true;
            // 
            // HighlightWorstCasesCheckBox
            // 
            this.HighlightWorstCasesCheckBox.AutoSize = true;
            this.HighlightWorstCasesCheckBox.Location = new System.Drawing.Point(8, 13);
            this.HighlightWorstCasesCheckBox.Name = "HighlightWorstCasesCheckBox";
            this.HighlightWorstCasesCheckBox.Size = new System.Drawing.Size(126, 17);
            this.HighlightWorstCasesCheckBox.TabIndex = 1;
            this.HighlightWorstCasesCheckBox.Text = "Highlight worst cases";
            this.HighlightWorstCasesCheckBox.UseVisualStyleBackColor = true;
            // 
            // WorstCasesHighlightingGroupBox
            // 
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.MinMaxButton);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.ValueLabel);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.ValueName);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.ValueTextBox);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.PlaceNumTextBox);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.NextLocationButton);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.PrevLocationButton);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.NavigateToLocationButton);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.ScopeGroupBox);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.FilterGroupBox);
            this.WorstCasesHighlightingGroupBox.Controls.Add(this.HighlightWorstCasesCheckBox);
            this.WorstCasesHighlightingGroupBox.Location = new System.Drawing.Point(0, 0);
            this.WorstCasesHighlightingGroupBox.Name = "WorstCasesHighlightingGroupBox";
            this.WorstCasesHighlightingGroupBox.Size = new System.Drawing.Size(451, 103);
            this.WorstCasesHighlightingGroupBox.TabIndex = 24;
            this.WorstCasesHighlightingGroupBox.TabStop = false;
            // 
            // MinMaxButton
            // 
            this.MinMaxButton.Location = new System.Drawing.Point(160, 24);
            this.MinMaxButton.Name = "MinMaxButton";
            this.MinMaxButton.Size = new System.Drawing.Size(69, 23);
            this.MinMaxButton.TabIndex = 11;
            this.MinMaxButton.Text = "Select Max";
            this.MinMaxButton.UseVisualStyleBackColor = true;
            this.MinMaxButton.Click += new System.EventHandler(this.MinMaxButton_Click);
            // 
            // ValueLabel
            // 
            this.ValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ValueLabel.AutoSize = true;
            this.ValueLabel.Location = new System.Drawing.Point(226, 61);
            this.ValueLabel.Name = "ValueLabel";
            this.ValueLabel.Size = new System.Drawing.Size(34, 13);
            this.ValueLabel.TabIndex = 10;
            this.ValueLabel.Text = "Value";
            this.ValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ValueName
            // 
            this.ValueName.AutoSize = true;
            this.ValueName.Location = new System.Drawing.Point(318, 61);
            this.ValueName.Name = "ValueName";
            this.ValueName.Size = new System.Drawing.Size(19, 13);
            this.ValueName.TabIndex = 9;
            this.ValueName.Text = "    ";
            // 
            // ValueTextBox
            // 
            this.ValueTextBox.Location = new System.Drawing.Point(261, 58);
            this.ValueTextBox.Name = "ValueTextBox";
            this.ValueTextBox.Size = new System.Drawing.Size(54, 20);
            this.ValueTextBox.TabIndex = 8;
            this.ValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PlaceNumTextBox
            // 
            this.PlaceNumTextBox.Location = new System.Drawing.Point(321, 26);
            this.PlaceNumTextBox.Name = "PlaceNumTextBox";
            this.PlaceNumTextBox.Size = new System.Drawing.Size(33, 20);
            this.PlaceNumTextBox.TabIndex = 7;
            this.PlaceNumTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // NextLocationButton
            // 
            this.NextLocationButton.Location = new System.Drawing.Point(360, 24);
            this.NextLocationButton.Name = "NextLocationButton";
            this.NextLocationButton.Size = new System.Drawing.Size(75, 23);
            this.NextLocationButton.TabIndex = 6;
            this.NextLocationButton.Text = "Next";
            this.NextLocationButton.UseVisualStyleBackColor = true;
            this.NextLocationButton.Click += new System.EventHandler(this.NextLocationButton_Click);
            // 
            // PrevLocationButton
            // 
            this.PrevLocationButton.Location = new System.Drawing.Point(240, 24);
            this.PrevLocationButton.Name = "PrevLocationButton";
            this.PrevLocationButton.Size = new System.Drawing.Size(75, 23);
            this.PrevLocationButton.TabIndex = 5;
            this.PrevLocationButton.Text = "Previous";
            this.PrevLocationButton.UseVisualStyleBackColor = true;
            this.PrevLocationButton.Click += new System.EventHandler(this.PrevLocationButton_Click);
            // 
            // NavigateToLocationButton
            // 
            this.NavigateToLocationButton.Location = new System.Drawing.Point(360, 56);
            this.NavigateToLocationButton.Name = "NavigateToLocationButton";
            this.NavigateToLocationButton.Size = new System.Drawing.Size(75, 23);
            this.NavigateToLocationButton.TabIndex = 4;
            this.NavigateToLocationButton.Text = "Navigate";
            this.NavigateToLocationButton.UseVisualStyleBackColor = true;
            this.NavigateToLocationButton.Click += new System.EventHandler(this.NavigateToLocationButton_Click);
            // 
            // WorstCasesHighlightingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WorstCasesHighlightingGroupBox);
            this.Name = "WorstCasesHighlightingPanel";
            this.Size = new System.Drawing.Size(453, 102);
            this.ScopeGroupBox.ResumeLayout(false);
            this.ScopeGroupBox.PerformLayout();
            this.FilterGroupBox.ResumeLayout(false);
            this.FilterGroupBox.PerformLayout();
            this.WorstCasesHighlightingGroupBox.ResumeLayout(false);
            this.WorstCasesHighlightingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
#endregion
    }
}
