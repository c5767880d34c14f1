using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.InternalLogger;

namespace SelsaRix.UI.CustomForms
{
    /// <summary>
    /// Lets the user pick the SelsaRix catalog for a part number. The list holds the catalogs the user
    /// may write to; the default catalog (by id, else by name) is selected first. OK closes with
    /// DialogResult.OK and the picked catalog's id in CatalogId. When the catalogs cannot be read the
    /// dialog says so and OK stays disabled.
    /// </summary>
    public class CatalogSelectionForm : Form
    {
        private readonly List<NameValuePair<string>> catalogs = new List<NameValuePair<string>>();
        private readonly ComboBox catalogBox;
        private readonly Button okButton;

        public CatalogSelectionForm(SelsaRixWebService api, NameValuePair<string> defaultCatalog, string partNumber)
        {
            Text = "[SelsaRix] Select Catalog";
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 120);

            var label = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(356, 20),
                AutoEllipsis = true,
                Text = string.IsNullOrEmpty(partNumber) ? "Catalog:" : "Catalog for part number " + partNumber + ":"
            };
            catalogBox = new ComboBox { Location = new Point(12, 38), Size = new Size(356, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            okButton = new Button { Text = "Ok", Location = new Point(212, 82), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Location = new Point(293, 82), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(label);
            Controls.Add(catalogBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            try
            {
                catalogs = CatalogList.Load(api);
            }
            catch (Exception e)
            {
                Log.Warn(e, "CatalogSelectionForm. Failed to read the catalogs.");
                label.Text = "The catalogs could not be read from SelsaRix.";
            }

            foreach (var catalog in catalogs)
            {
                catalogBox.Items.Add(catalog.Name);
            }
            catalogBox.SelectedIndex = CatalogList.IndexOf(catalogs, defaultCatalog.Value, defaultCatalog.Name);
            okButton.Enabled = catalogBox.SelectedIndex >= 0;
        }

        /// <summary>The id of the picked catalog; null when there is none.</summary>
        public string CatalogId
        {
            get { return catalogBox.SelectedIndex >= 0 ? catalogs[catalogBox.SelectedIndex].Value : null; }
        }
    }
}
