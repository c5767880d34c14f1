using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDNAnalyzer.Implementation.Controllers;

namespace PDNAnalyzer.Implementation.View
{
    /// <summary>
    /// The older panel's main view (no file of this part held it; written from its callers, the
    /// panel and the simulator controller): the template in use with the recent ones to choose
    /// from, the simulation view, the simulate and cancel buttons, a busy indicator and the status
    /// text. Its buttons and template choice go to the simulator controller, which it hands to the
    /// simulation view.
    /// </summary>
    public class MainView : UserControl
    {
        private SimulatorController simulatorController;

        private readonly ComboBox templateComboBox = new ComboBox();
        private readonly SimulationView simulationView = new SimulationView();
        private readonly Button simulateButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly ProgressBar busyIndicator = new ProgressBar();
        private readonly Label statusLabel = new Label();

        public MainView()
        {
            templateComboBox.Dock = DockStyle.Top;
            templateComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            templateComboBox.SelectionChangeCommitted += (s, e) => SimulatorController?.HandleLoadConfig(templateComboBox.SelectedItem as string);

            simulateButton.Text = "Simulate";
            simulateButton.Click += (s, e) => SimulatorController?.HandleSimulate();
            cancelButton.Text = "Cancel";
            cancelButton.Enabled = false;
            cancelButton.Click += (s, e) => SimulatorController?.HandleCancelSimulate();

            busyIndicator.Style = ProgressBarStyle.Marquee;
            busyIndicator.Visible = false;
            statusLabel.AutoSize = true;

            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            bottom.Controls.Add(simulateButton);
            bottom.Controls.Add(cancelButton);
            bottom.Controls.Add(busyIndicator);
            bottom.Controls.Add(statusLabel);

            simulationView.Dock = DockStyle.Fill;
            Controls.Add(simulationView);
            Controls.Add(bottom);
            Controls.Add(templateComboBox);
        }

        /// <summary>Set by the controller when it is made; the simulation view gets it too.</summary>
        internal SimulatorController SimulatorController
        {
            get { return simulatorController; }
            set
            {
                simulatorController = value;
                simulationView.SetController(value);
            }
        }

        public string CurrentTemplate
        {
            get { return templateComboBox.Text; }
            set { templateComboBox.Text = value; }
        }

        /// <summary>The recent templates, most recent first, as the list to choose from.</summary>
        public void SetMostRecentTemplate(IEnumerable<string> recentTemplates)
        {
            string current = templateComboBox.Text;
            templateComboBox.Items.Clear();
            templateComboBox.Items.AddRange(recentTemplates.Cast<object>().ToArray());
            templateComboBox.Text = current;
        }

        public string StatusText
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        public Color StatusTextColor
        {
            get { return statusLabel.ForeColor; }
            set { statusLabel.ForeColor = value; }
        }

        public bool EnableSimulator
        {
            get { return simulateButton.Enabled; }
            set { simulateButton.Enabled = value; }
        }

        public void SetAllowCancel(bool allowCancel)
        {
            cancelButton.Enabled = allowCancel;
        }

        public bool BusyIndicatorVisible
        {
            get { return busyIndicator.Visible; }
            set { busyIndicator.Visible = value; }
        }

        public void UpdateView()
        {
            simulationView.UpdateView();
        }
    }
}
