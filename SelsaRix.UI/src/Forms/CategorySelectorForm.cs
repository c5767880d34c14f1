/*
 * Edits a configuration's category property and its category-to-catalog rows in a modal dialog.
 * The constructor lists the given CAD property names and loads the catalogs the user may write to
 * through CatalogList.Load. It then fills the grid from the stored rows. OK runs Save, which
 * writes into the same configuration object the caller passed, and only then closes the dialog;
 * Cancel closes without touching it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.InternalLogger;

namespace SelsaRix.UI.Forms
{
    /// <summary>
    /// Edits the category mapping of a configuration: the CAD property whose value names a part's
    /// category, and for each category value the SelsaRix catalog its parts go to. A mapping row
    /// is stored as [category value, catalog id]. OK writes both into the configuration.
    /// </summary>
    public class CategorySelectorForm : Form
    {
        private readonly ConfigurationModel configuration;
        private readonly List<NameValuePair<string>> catalogs = new List<NameValuePair<string>>();
        private readonly ComboBox propertyBox;
        private readonly DataGridView mappingGrid;

        public CategorySelectorForm(ConfigurationModel configuration, SelsaRixWebService api, IEnumerable<string> properties)
        {
            this.configuration = configuration;

            Text = "[SelsaRix] - Categories";
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 340);

            var propertyLabel = new Label { Text = "Category property:", Location = new Point(12, 15), Size = new Size(120, 20) };
            propertyBox = new ComboBox { Location = new Point(138, 12), Size = new Size(310, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            // A null list of properties gives an empty list; names that repeat show once, in
            // sorted order.
            foreach (var property in (properties ?? Enumerable.Empty<string>()).Distinct().OrderBy(p => p))
            {
                propertyBox.Items.Add(property);
            }
            // A stored property that the open document no longer reports is still added, so that
            // the next line can select it and Save keeps it; an empty stored property leaves
            // nothing selected.
            if (!string.IsNullOrEmpty(configuration.CategoryProperty) && !propertyBox.Items.Contains(configuration.CategoryProperty))
            {
                propertyBox.Items.Add(configuration.CategoryProperty);
            }
            propertyBox.SelectedItem = configuration.CategoryProperty;

            try
            {
                catalogs = CatalogList.Load(api);
            }
            catch (Exception e)
            {
                // On failure the catalog list stays empty, so the catalog column offers only the
                // stored catalogs kept below.
                Log.Warn(e, "CategorySelectorForm. Failed to read the catalogs.");
            }

            mappingGrid = new DataGridView { Location = new Point(12, 44), Size = new Size(436, 246), AllowUserToAddRows = true, RowHeadersVisible = false };
            mappingGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Category value", Width = 200 });
            // Each cell shows the catalog's name but holds its id (Value), which is the string
            // that Save reads back.
            var catalogColumn = new DataGridViewComboBoxColumn { HeaderText = "Catalog", Width = 230, DisplayMember = "Name", ValueMember = "Value" };
            foreach (var catalog in catalogs)
            {
                catalogColumn.Items.Add(catalog);
            }
            mappingGrid.Columns.Add(catalogColumn);
            foreach (var record in configuration.PropertyCatalogMapping ?? new List<List<string>>())
            {
                // The first entry of a row is the category value and the last is the catalog id;
                // any entries in between are ignored.
                if (record.Count < 2) continue;
                // A stored catalog the account no longer offers is kept as it is.
                if (!catalogs.Any(c => c.Value == record.Last()))
                {
                    // The id serves as both name and value, so the cell's value is among the
                    // column's items and shows as the raw id. Adding it to the catalog list as
                    // well keeps a later row with the same id from adding it twice.
                    var kept = new NameValuePair<string>(record.Last(), record.Last());
                    catalogs.Add(kept);
                    catalogColumn.Items.Add(kept);
                }
                mappingGrid.Rows.Add(record.First(), record.Last());
            }

            var okButton = new Button { Text = "Ok", Location = new Point(292, 303), Size = new Size(75, 25) };
            var cancelButton = new Button { Text = "Cancel", Location = new Point(373, 303), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            // Save runs before DialogResult is set, because setting it closes the form.
            okButton.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; };
            Controls.Add(propertyLabel);
            Controls.Add(propertyBox);
            Controls.Add(mappingGrid);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Rows without a category value or a catalog are dropped.
        /// </summary>
        private void Save()
        {
            configuration.CategoryProperty = propertyBox.SelectedItem as string;
            var mapping = new List<List<string>>();
            foreach (DataGridViewRow row in mappingGrid.Rows)
            {
                // The blank row that AllowUserToAddRows keeps at the end holds no data.
                if (row.IsNewRow) continue;
                var category = row.Cells[0].Value as string;
                var catalogId = row.Cells[1].Value as string;
                if (string.IsNullOrEmpty(category) || string.IsNullOrEmpty(catalogId)) continue;
                mapping.Add(new List<string> { category, catalogId });
            }
            configuration.PropertyCatalogMapping = mapping;
        }
    }
}
