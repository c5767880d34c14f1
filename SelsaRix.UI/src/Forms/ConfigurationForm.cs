using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.UI.Controls;

namespace SelsaRix.UI
{
    /// <summary>
    /// The add-in's settings dialog: a column of settings sections (BaseControl types added by the
    /// add-in, ordered by their position). Each section shows the stored configuration; OK asks
    /// every section to write its values back and saves the configuration when all agree.
    /// </summary>
    public class ConfigurationForm<T> : Form where T : ConfigurationModel, new()
    {
        private readonly ConfigurationStore<T> configurationStore;
        private readonly Action<ICollection<string>> cadPropertiesProvider;
        private readonly List<KeyValuePair<int, BaseControl>> sections = new List<KeyValuePair<int, BaseControl>>();
        private readonly FlowLayoutPanel sectionsPanel;

        public ConfigurationForm(ConfigurationStore<T> configurationStore, Action<ICollection<string>> cadPropertiesProvider, string title = "[SelsaRix] - Settings")
        {
            this.configurationStore = configurationStore;
            this.cadPropertiesProvider = cadPropertiesProvider;

            Text = title;
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            sectionsPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            var okButton = new Button { Text = "Ok", Size = new Size(75, 25) };
            var cancelButton = new Button { Text = "Cancel", Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            okButton.Click += (s, e) => OnOk();
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(sectionsPanel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Load += (s, e) => FillSections();
        }

        /// <summary>
        /// Adds a section of the given BaseControl type; sections show in ascending position.
        /// </summary>
        public void AddSettingsControl(Type controlType, int position)
        {
            var control = (BaseControl)Activator.CreateInstance(controlType);
            control.Configuration = configurationStore.Configuration;
            control.CADPropertiesProvider = cadPropertiesProvider;
            sections.Add(new KeyValuePair<int, BaseControl>(position, control));
        }

        private void FillSections()
        {
            sectionsPanel.Controls.Clear();
            foreach (var section in sections.OrderBy(s => s.Key))
            {
                section.Value.FillFormData();
                sectionsPanel.Controls.Add(section.Value);
            }
        }

        private void OnOk()
        {
            // Every section writes back, even after one declines, so none is left half saved.
            var saved = true;
            foreach (var section in sections.OrderBy(s => s.Key))
            {
                saved &= section.Value.SaveFormData();
            }
            if (!saved)
            {
                return;
            }

            configurationStore.SaveConfiguration();
            DialogResult = DialogResult.OK;
        }
    }
}
