/*
 * Builds a WinForms editor surface whose values the presenter sets and reads through the IView
 * properties, while the constructor wires each user edit to one OnModified event. The two combo
 * boxes hold item objects rather than strings: Load… fills them from a vault's HRID-to-GUID
 * dictionary, and the Selected… setters pick an entry by GUID through Select. The presenter should
 * load a list before it sets that list's selection, because loading clears it. Import and Export
 * only ask for a path and pass it on as FileSystemEventArgs; reading and writing files is left to
 * the OnImport and OnExport handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CMPTEditor.Entities;
using CMPTEditor.Source_Code;
using CMPTEditor.Source_Code.Entities;
using Rt_EDMS;

namespace CMPTEditor.Ele_ments
{
    /// <summary>
    /// The component template editor's control (IView): the template's vault, lifecycle, revision
    /// naming, component naming and default folder with their "allow override" boxes above the
    /// grid of parameters. The user's edits raise OnModified; Ctrl+S raises OnSaveShortcut. The lifecycle
    /// and revision naming lists hold the vault's entries; a GUID the vault does not list is kept as
    /// an entry of its own, so that saving writes back what was loaded.
    /// </summary>
    public class MainViewControl : UserControl, IView
    {
        /// <summary>
        /// Shows the vault name as plain text, so the vault cannot be edited here.
        /// </summary>
        private readonly Label vaultLabel = new Label { Dock = DockStyle.Top };
        private readonly ComboBox lifeCycleBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox revisionNamingBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox componentNamingBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox defaultFolderBox = new TextBox { Dock = DockStyle.Top };
        private readonly CheckBox allowVaults = new CheckBox { Dock = DockStyle.Top, Text = "Allow override: vault" };
        private readonly CheckBox allowLifecycle = new CheckBox { Dock = DockStyle.Top, Text = "Allow override: lifecycle" };
        private readonly CheckBox allowRevisionNaming = new CheckBox { Dock = DockStyle.Top, Text = "Allow override: revision naming" };
        private readonly CheckBox allowComponentNaming = new CheckBox { Dock = DockStyle.Top, Text = "Allow override: component naming" };
        private readonly CheckBox allowDefaultFolder = new CheckBox { Dock = DockStyle.Top, Text = "Allow override: default folder" };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
        /// <summary>
        /// Kept alongside grid.DataSource so the getter returns the same list the grid edits.
        /// </summary>
        private BindingList<ParameterWrapper> parameters;
        private IEDMS_Vault currentVault;

        public event EventHandler OnSaveShortcut;
        public event EventHandler OnModified;
        public event EventHandler<FileSystemEventArgs> OnImport;
        public event EventHandler<FileSystemEventArgs> OnExport;

        public MainViewControl()
        {
            Controls.Add(grid);
            // Controls docked later in the collection are laid out first, so this list runs from
            // bottom to top: vaultLabel ends up highest. The grid, added first, is docked last and
            // fills the space the top-docked controls leave.
            foreach (Control control in new Control[] { allowDefaultFolder, defaultFolderBox, allowComponentNaming, componentNamingBox,
                         allowRevisionNaming, revisionNamingBox, allowLifecycle, lifeCycleBox, allowVaults, vaultLabel })
            {
                Controls.Add(control);
            }
            // The sender and event args are dropped, so listeners always see this control as the
            // sender.
            EventHandler modified = (s, e) => OnModified?.Invoke(this, EventArgs.Empty);
            // SelectionChangeCommitted fires for the user's choices only, so the presenter's
            // Select calls do not mark the template modified.
            lifeCycleBox.SelectionChangeCommitted += modified;
            revisionNamingBox.SelectionChangeCommitted += modified;
            // Only the user's edits modify the template: text set by the presenter leaves a box
            // unmodified, and a box's Click is the user's.
            EventHandler typed = (s, e) => { if (((TextBox)s).Modified) modified(s, e); };
            componentNamingBox.TextChanged += typed;
            defaultFolderBox.TextChanged += typed;
            foreach (var box in new[] { allowVaults, allowLifecycle, allowRevisionNaming, allowComponentNaming, allowDefaultFolder })
            {
                box.Click += modified;
            }
            // A cell edit still in progress is not in Parameters yet; ForceSave commits it.
            grid.CellValueChanged += (s, e) => modified(s, e);
            grid.UserDeletedRow += (s, e) => modified(s, e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes the modifier keys, so Ctrl+Shift+S does not match. Returning true
            // stops the key from reaching the focused child, such as the grid.
            if (keyData == (Keys.Control | Keys.S))
            {
                OnSaveShortcut?.Invoke(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public BindingList<ParameterWrapper> Parameters
        {
            get => parameters;
            set
            {
                parameters = value;
                // Rebinding replaces the grid's rows; null leaves the grid empty.
                grid.DataSource = value;
            }
        }

        public DictionariesManager DictionariesManager { get; set; }

        public IEDMS_Vault CurrentVault
        {
            get => currentVault;
            set
            {
                currentVault = value;
                // Re-evaluates which lists are usable for the new vault, including null.
                UpdateControls();
            }
        }

        public string SelectedVault
        {
            get => vaultLabel.Text;
            set => vaultLabel.Text = value;
        }

        public object SelectedLifeCycleDefinition
        {
            get => lifeCycleBox.SelectedItem;
            // A value that is not a string becomes null, which clears the selection. An unknown
            // GUID gets an entry whose Hrid is the GUID itself, so it still has a name to show.
            set => Select(lifeCycleBox, value as string, guid => new LifeCycleDefinitionItem { Guid = guid, Hrid = guid }, i => ((LifeCycleDefinitionItem)i).Guid);
        }

        public object SelectedRevisionNaming
        {
            get => revisionNamingBox.SelectedItem;
            set => Select(revisionNamingBox, value as string, guid => new RevisionNamingItem { Guid = guid, Hrid = guid }, i => ((RevisionNamingItem)i).Guid);
        }

        public string SelectedComponentNaming
        {
            get => componentNamingBox.Text;
            set => componentNamingBox.Text = value;
        }

        public string SelectedDefaultFolder
        {
            get => defaultFolderBox.Text;
            set => defaultFolderBox.Text = value;
        }

        public bool AllowOverrideVaults { get => allowVaults.Checked; set => allowVaults.Checked = value; }
        public bool AllowOverrideLifecycle { get => allowLifecycle.Checked; set => allowLifecycle.Checked = value; }
        public bool AllowOverrideRevisionNaming { get => allowRevisionNaming.Checked; set => allowRevisionNaming.Checked = value; }
        public bool AllowOverrideComponentNaming { get => allowComponentNaming.Checked; set => allowComponentNaming.Checked = value; }
        public bool AllowOverrideDefaultFolder { get => allowDefaultFolder.Checked; set => allowDefaultFolder.Checked = value; }

        public void LoadLifeCycleDefinitions(Dictionary<string, string> lifeCycleDefinitions)
        {
            lifeCycleBox.Items.Clear();
            // Clearing also drops the selection and any unlisted entry that Select added before.
            lifeCycleBox.Items.AddRange(lifeCycleDefinitions.Select(d => (object)new LifeCycleDefinitionItem { Hrid = d.Key, Guid = d.Value }).ToArray());
        }

        public void LoadRevisionNaming(Dictionary<string, string> revisionNamingSchemes)
        {
            revisionNamingBox.Items.Clear();
            revisionNamingBox.Items.AddRange(revisionNamingSchemes.Select(d => (object)new RevisionNamingItem { Hrid = d.Key, Guid = d.Value }).ToArray());
        }

        public void ForceSave()
        {
            // Commits the current cell's edit to the bound list before the presenter reads
            // Parameters.
            grid.EndEdit();
        }

        /// <summary>The vault's lists can be chosen from only while a vault is current.</summary>
        public void UpdateControls()
        {
            lifeCycleBox.Enabled = revisionNamingBox.Enabled = currentVault != null;
        }

        public void Import(string extension)
        {
            // For extension "csv" the filter reads "CSV files (*.csv)|*.csv". A cancelled dialog
            // raises nothing.
            using (var dialog = new OpenFileDialog { Filter = $"{extension.ToUpperInvariant()} files (*.{extension})|*.{extension}" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OnImport?.Invoke(this, ToEventArgs(dialog.FileName));
                }
            }
        }

        public void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "Component templates (*.CMPT)|*.CMPT", DefaultExt = "CMPT" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OnExport?.Invoke(this, ToEventArgs(dialog.FileName));
                }
            }
        }

        /// <summary>
        /// The path is split into its directory and file name. For "templates\a.CMPT" that gives
        /// "templates" and "a.CMPT", and FullPath joins them again.
        /// </summary>
        private static FileSystemEventArgs ToEventArgs(string path) =>
            new FileSystemEventArgs(WatcherChangeTypes.Changed, Path.GetDirectoryName(path), Path.GetFileName(path));

        private static void Select(ComboBox box, string guid, Func<string, object> unlisted, Func<object, string> guidOf)
        {
            // GUIDs are compared ignoring case, and the first matching entry wins.
            var item = box.Items.Cast<object>().FirstOrDefault(i => string.Equals(guidOf(i), guid, StringComparison.OrdinalIgnoreCase));
            // A null or empty GUID adds nothing and clears the selection. Otherwise the new entry
            // is added once, so the next call with that GUID finds it.
            if (item == null && !string.IsNullOrEmpty(guid))
            {
                item = unlisted(guid);
                box.Items.Add(item);
            }
            box.SelectedItem = item;
        }
    }
}
