using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.InternalLogger;

namespace SelsaRix.UI.Forms
{
    /// <summary>
    /// Asks where a new part number comes from and where it goes: the catalog (those the user may
    /// write to; the default catalog, by name, else the configured one, is selected first), the place
    /// it is stored (one of the given storages; the pick is written to the configuration's
    /// PartNumberStorage on OK) and, for an assembly, whether numbers go to its whole structure,
    /// into all sub-assemblies, and to items a catalog already holds. OK closes with
    /// DialogResult.OK; when the catalogs cannot be read the dialog says so and OK stays disabled.
    /// </summary>
    public class GeneratePartNumberForm : Form
    {
        private readonly ConfigurationModel configuration;
        private readonly List<NameValuePair<string>> catalogs = new List<NameValuePair<string>>();
        private readonly List<PartNumberStorage> storages;
        private readonly ComboBox catalogBox;
        private readonly ComboBox storageBox;
        private readonly CheckBox structureBox;
        private readonly CheckBox recurseBox;
        private readonly CheckBox newItemsBox;

        public GeneratePartNumberForm(ConfigurationModel configuration, SelsaRixWebService api, string defaultCatalog, List<PartNumberStorage> storages, bool isAssembly)
        {
            this.configuration = configuration;
            this.storages = storages ?? new List<PartNumberStorage>();

            Text = "[SelsaRix] Generate Part Number";
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 250);

            var catalogLabel = new Label { Location = new Point(12, 12), Size = new Size(376, 20), AutoEllipsis = true, Text = "Catalog:" };
            catalogBox = new ComboBox { Location = new Point(12, 34), Size = new Size(376, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            var storageLabel = new Label { Location = new Point(12, 64), Size = new Size(376, 20), Text = "Store the part number:" };
            storageBox = new ComboBox { Location = new Point(12, 86), Size = new Size(376, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            structureBox = new CheckBox { Location = new Point(12, 118), Size = new Size(376, 20), Text = "Assign part numbers to the assembly structure", Enabled = isAssembly };
            recurseBox = new CheckBox { Location = new Point(30, 142), Size = new Size(358, 20), Text = "Include all sub-assemblies", Enabled = false };
            newItemsBox = new CheckBox { Location = new Point(30, 166), Size = new Size(358, 20), Text = "Create new items for parts already in a catalog", Enabled = false };
            var okButton = new Button { Text = "Ok", Location = new Point(232, 212), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Location = new Point(313, 212), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            structureBox.CheckedChanged += (s, e) =>
            {
                recurseBox.Enabled = structureBox.Checked;
                newItemsBox.Enabled = structureBox.Checked;
            };
            okButton.Click += (s, e) =>
            {
                if (storageBox.SelectedIndex >= 0)
                    this.configuration.PartNumberStorage = this.storages[storageBox.SelectedIndex].GetDisplayName();
            };
            Controls.AddRange(new Control[] { catalogLabel, catalogBox, storageLabel, storageBox, structureBox, recurseBox, newItemsBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;

            try
            {
                catalogs = CatalogList.Load(api);
            }
            catch (Exception e)
            {
                Log.Warn(e, "GeneratePartNumberForm. Failed to read the catalogs.");
                catalogLabel.Text = "The catalogs could not be read from SelsaRix.";
            }

            foreach (var catalog in catalogs)
            {
                catalogBox.Items.Add(catalog.Name);
            }
            catalogBox.SelectedIndex = string.IsNullOrEmpty(defaultCatalog)
                ? CatalogList.IndexOf(catalogs, configuration.SelsaRixCatalog.Value, configuration.SelsaRixCatalog.Name)
                : CatalogList.IndexOf(catalogs, null, defaultCatalog);
            okButton.Enabled = catalogBox.SelectedIndex >= 0;

            foreach (var storage in this.storages)
            {
                storageBox.Items.Add(storage.GetDisplayName());
            }
            var configured = this.storages.FindIndex(st => st.GetDisplayName() == configuration.PartNumberStorage);
            storageBox.SelectedIndex = configured >= 0 ? configured : (this.storages.Count > 0 ? 0 : -1);
            storageBox.Enabled = this.storages.Count > 1;
        }

        public string SelectedCatalogId
        {
            get { return catalogBox.SelectedIndex >= 0 ? catalogs[catalogBox.SelectedIndex].Value : null; }
        }

        public string SelectedCatalogName
        {
            get { return catalogBox.SelectedIndex >= 0 ? catalogs[catalogBox.SelectedIndex].Name : null; }
        }

        /// <summary>Numbers go to the assembly and its items, not only to the assembly itself.</summary>
        public bool GetPNForAssyStructure
        {
            get { return structureBox.Enabled && structureBox.Checked; }
        }

        /// <summary>With GetPNForAssyStructure: all levels, not only the first.</summary>
        public bool RecurseIntoAssyStructure
        {
            get { return GetPNForAssyStructure && recurseBox.Checked; }
        }

        /// <summary>With GetPNForAssyStructure: items a catalog already holds get a new number too.</summary>
        public bool CreateNewItems
        {
            get { return GetPNForAssyStructure && newItemsBox.Checked; }
        }
    }
}
