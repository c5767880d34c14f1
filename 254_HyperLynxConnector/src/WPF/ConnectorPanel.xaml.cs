/*
 * Loads component, net, layer-stack and net-rule data from the open PCB into the grids of a WPF
 * panel, lets the user edit it, and passes the shared view model to export routines that save or
 * launch analysis. Setup fills the view model through import helpers, and Reset replaces every
 * collection in the view model and rebinds each grid to the new instance, so a collection and its
 * grid's ItemsSource must always be replaced together. Component rows are ExpandoObjects read both
 * dynamically and as dictionaries, and extra parameter fields are keyed "int_" plus the parameter
 * name with spaces turned into underscores. A power-integrity tab builds a chain in viewModel.Way
 * from a chosen IC and power net, and saved chains in AllChains feed the RefDes-to-resistance map
 * rebuilt by UpdateResistanceValues.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Grid;
using DXP;
using EDP;
using HyperLynxConnector.Helpers;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using PCB;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

namespace HyperLynxConnector.WPF
{
    using System.Windows.Controls;

    public partial class ConnectorPanel : UserControl
    {
        /// <summary>
        /// When this is false, PIStartAnalyze skips StartOneChain. AllChainsGrid_CurrentItemChanged
        /// clears it while it writes the IC and net combo texts, so loading a saved chain does not
        /// rebuild Way from those text changes.
        /// </summary>
        private bool startchain = true;

        /// <summary>
        /// Injected through the constructor, set as DataContext on load, and handed to every
        /// import, export and analysis helper, so all of them read and write the same state.
        /// </summary>
        private readonly HyperLynxConnectorViewModel viewModel;

        /// <summary>
        /// Holds a copy of each resistor's Name, Checked and Value, taken when the resistor
        /// drop-down opens. On close it is compared index by index with PIResistorsValues, which
        /// assumes that list keeps its order and count while the drop-down is open.
        /// </summary>
        private ObservableCollection<PIRow> ResistanceChanges = new ObservableCollection<PIRow>();

        /// <summary>
        /// Builds the XAML tree, switches the logos to light images when the theme calls for it,
        /// and shows the executing assembly's file version in Text_version.
        /// </summary>
        public ConnectorPanel(HyperLynxConnectorViewModel viewModel)
        {
            this.InitializeComponent();
            this.viewModel = viewModel;

            SetIconTheme();

            // Holds the full path of the assembly file, which is the input GetVersionInfo needs.
            String m_strAssemblyDirectory = Assembly.GetExecutingAssembly().Location;
            string Version= FileVersionInfo.GetVersionInfo(m_strAssemblyDirectory).FileVersion;

            Text_version.Text = Version;
        }

        /// <summary>
        /// DataContext is assigned here, not in the constructor, so bindings see the view model
        /// only once the control is loaded.
        /// </summary>
        private void ConnectorPanel_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = this.viewModel;
            viewModel.Enable = false;
            Commands.GetSettings(viewModel);
            // With no PCB found the handler stops, and CurrentPCB and CurrentPRJPCB keep their
            // earlier values.
            var PCB = DXPHelper.FindPCB(null, true);
            if (PCB == null) return;
            viewModel.CurrentPCB = PCB.GetState_FileName();
            // The cast with "as" gives null when the client's workspace has another type, and the
            // project path is then left unchanged.
            var workspace = DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as RT_Workspace.IWorkspace;
            if (workspace != null)
            {
                var project = (workspace.DM_FocusedProject() as RT_ClientServerInterface.IDXPProject);
                if (project != null)
                {
                    viewModel.CurrentPRJPCB = project.DM_ProjectFullPath();
                }
            }
        }

        /// <summary>
        /// One button with two roles chosen by its caption: "Setup Database" loads everything from
        /// the board and related files, and "Reset Database" blanks the user-entered values while
        /// keeping the loaded rows.
        /// </summary>
        private void SetupDatabaseClick(object sender, RoutedEventArgs e)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            string log = "";

            var PCB = DXPHelper.FindPCB(null, true);

            if (PCB == null) return;
            
            // Runs in both branches, so any parameter columns added to ComponentGrid are dropped
            // and every parameter checkbox is cleared before the data changes.
            UncheckAllParameters();
            // This comparison is case-sensitive. MenuItem_Click compares against the same text,
            // so the captions must match exactly.
            if (viewModel.SetupButtonText == "Reset Database")
            {
                // Flipping the caption first means the next click takes the setup branch again.
                viewModel.SetupButtonText = "Setup Database";
                // очистка данных о компонентах
                foreach (dynamic row in viewModel.ComponentsRows)
                {
                    row.Value = "";
                    row.IBIS = "";
                    row.Component = "";
                }
                // очистка данных о напряжениях
                foreach (var net in viewModel.PowerNets)
                {
                    net.Voltage = "";                        
                }
                // Forces the grid to redraw the blanked voltages and recompute its layout.
                PowerNetsGrid.RefreshData();
                PowerNetsGrid.UpdateLayout();
                sw.Stop();
                log += sw.ElapsedMilliseconds.ToString() + " Get_ComponentsAndNets(in Reset)\n";

                // The layer stack is read again from the board, which discards any edits made in
                // the stack table.
                HyperLynx_Import.Get_LayerStack(viewModel);

                NameforHYP.Text = "Comment";
                ICComponentGrid.Text = "";
                PINetsGrid.Text = "";
                PIResistorsGrid.Text = "";
                viewModel.PIParameterName = "";
                // A new chain and a new AllChains collection replace the old ones, and
                // AllChainsGrid is rebound because it would otherwise keep showing the old
                // collection.
                viewModel.Way = new HyperLynxConnectorViewModel.Chain();
                viewModel.AllChains = new ObservableCollection<HyperLynxConnectorViewModel.Chain>();
                AllChainsGrid.ItemsSource = viewModel.AllChains;

            }
            else
            {
                // Reset swaps in empty collections and rebinds the grids, so the import helpers
                // below fill fresh lists rather than appending to old ones.
                Reset();
                sw.Restart();
                HyperLynx_Import.Get_ComponentsAndNets(viewModel, this.ComponentGrid);
                // Sorting by RefDes goes through ComponentGrid_OnCustomColumnSort when that column
                // uses custom sorting, which orders designators with Commands.CompareDes.
                ComponentGrid.SortBy("RefDes");
                // The first power-net column is sorted descending.
                PowerNetsGrid.SortBy(PowerNetsGrid.Columns[0], DevExpress.Data.ColumnSortOrder.Descending);
                sw.Stop();
                log += sw.ElapsedMilliseconds.ToString() + " Get_ComponentsAndNets()\n";

                sw.Restart();
                HyperLynx_Import.Get_LayerStack(viewModel);
                sw.Stop();
                log += sw.ElapsedMilliseconds.ToString() + " Get_LayerStack()\n";

                sw.Restart();
                HyperLynx_Import.Get_REF_file(viewModel);
                sw.Stop();
                log += sw.ElapsedMilliseconds.ToString() + " Get_REF_file()\n";

                sw.Restart();
                HyperLynx_Import.Get_BUD_file_for_nets(viewModel);
                HyperLynx_Import.Get_CFG_file(viewModel);
                // Rebuilds ResistanceValues from whatever AllChains holds once the BUD and CFG
                // files have been read.
                UpdateResistanceValues();
                sw.Stop();
                log += sw.ElapsedMilliseconds.ToString() + " Get_BUD_file_for_nets()\n";

                NameforHYP.Text = "Comment";
                // OrderBy produces new collections, so both drop-down grids are rebound to them
                // right after; binding the old ones would show the unsorted lists.
                viewModel.ICComponentList = new ObservableCollection<PIRow>(viewModel.ICComponentList.OrderBy(i => i.Name).ToList());
                viewModel.PIResistorsValues = new ObservableCollection<PIRow>(viewModel.PIResistorsValues.OrderBy(i => i.Value).ToList());
                ICComponentGrid.ItemsSource = viewModel.ICComponentList;
                PIResistorsGrid.ItemsSource = viewModel.PIResistorsValues;
                ICComponentGrid.UpdateLayout();
                PIResistorsGrid.UpdateLayout();

                LayerStackTable.ItemsSource = viewModel.LayerStack;
                // Thickness units start at "Mils" every time the database is set up.
                ComboBoxUtils.SelectedValue = "Mils";
                viewModel.SetupEnabled = true;
                // Launch is enabled only when the path in bswexe points at an existing file.
                viewModel.LaunchEnabled = System.IO.File.Exists(viewModel.bswexe);
                viewModel.SetupButtonText = "Reset Database";
                // CurrentPCB and CurrentPRJPCB were cleared by Reset and are filled again here,
                // the same way the Loaded handler fills them.
                viewModel.CurrentPCB = PCB.GetState_FileName();
                var workspace = DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as RT_Workspace.IWorkspace;
                if (workspace != null)
                {
                    var project = (workspace.DM_FocusedProject() as RT_ClientServerInterface.IDXPProject);
                    if (project != null)
                    {
                        viewModel.CurrentPRJPCB = project.DM_ProjectFullPath();
                    }
                }
            }
            
        }

        /// <summary>
        /// Builds the distinct list of resistor values for the PI drop-down. Only rows whose T is
        /// "R" and whose Value is not empty count, and duplicates are caught by comparing Name. For
        /// example R1=10k, R2=10k, R3=4k7 gives two entries, "10k" and "4k7". Each entry starts
        /// with Checked false, because the previous collection is thrown away.
        /// </summary>
        private void UpdateResistorValues()
        {
            viewModel.PIResistorsValues = new ObservableCollection<PIRow>();
            foreach (dynamic comp in viewModel.ComponentsRows) {
                // T is tested for null before the string comparison, so rows with no type are
                // skipped.
                if (comp.T != null && comp.T == "R") {
                    if (!string.IsNullOrEmpty(comp.Value)) {
                        var isNewValue = true;
                        // A linear scan over the values found so far, so n resistor rows with k
                        // distinct values cost about n times k comparisons.
                        foreach (dynamic res in viewModel.PIResistorsValues)
                            if (res.Name == comp.Value) {
                                isNewValue = false;
                                break;
                            }
                        if (isNewValue)
                            viewModel.PIResistorsValues.Add(new PIRow { Name = comp.Value, Value = Commands.TryResistorValue(comp.Value), Checked = false });
                    }
                }
            }
            // The final list is sorted by the Value that Commands.TryResistorValue returned, not
            // by the text in Name.
            viewModel.PIResistorsValues = new ObservableCollection<PIRow>(viewModel.PIResistorsValues.OrderBy(i => i.Value).ToList());
        }

        private void UncheckAllParameters()
        {

            // ParameterCheckboxes is the PropertyGrid's ItemsSource, so this clears the bound
            // objects directly.
            foreach(var row in viewModel.ParameterCheckboxes)
                row.Checked = false;
            //remove columns
            for (int i = (ComponentGrid.Columns.Count - 1); i >= 5; i--)
            {
                ComponentGrid.Columns.RemoveAt(i);
            }

            // Walks visible rows only, turning each visible index into a row handle, and sets
            // Checked to false through the grid for any row that still reads true there.
            for ( int rowHandle = 0; rowHandle < PropertyGrid.VisibleRowCount; rowHandle++ )
            {
                int dataSourceIndex = PropertyGrid.GetRowHandleByVisibleIndex( rowHandle );

                // The unboxing cast requires each visible Checked cell to hold a bool.
                bool Checked = (bool)PropertyGrid.GetCellValue( dataSourceIndex, "Checked" );
                if ( Checked ) {
                    PropertyGrid.SetCellValue( dataSourceIndex, "Checked", false );
                }
            }
            ComponentGrid.UnselectAll();
            // The grid is refreshed so it redraws the unchecked boxes.
            PropertyGrid.RefreshData();
        }

        /// <summary>
        /// Gives each component row its type again from the designator map, which may have changed
        /// in the settings dialog. A row whose letter prefix matches a map entry takes that entry's
        /// T and Type and has its Value converted; a row with no match loses T, Type and Value.
        /// </summary>
        private void UpdateTypesOfComponentGrid()
        {
            for (int n = 0; n <= viewModel.ComponentsRows.Count - 1; n++)
            {
                dynamic item = viewModel.ComponentsRows[n];

                bool isMapped = false;
                var refdes = (string)item.RefDes;
                // Rows with an empty RefDes, or one holding characters invalid in file names, are
                // skipped entirely and keep their current type and value.
                if (!string.IsNullOrEmpty(refdes) && refdes.IndexOfAny(Path.GetInvalidFileNameChars()) == -1)
                {
                    // Keeps every letter in the designator, wherever it appears: "R12" gives "R"
                    // and "U1A" gives "UA", so the map entry must list the letters in the same
                    // way.
                    string letters = new string(refdes.Where(char.IsLetter).ToArray());

                    // The loop does not stop at the first match; when several map entries share a
                    // designator, each one is applied in turn and a later entry with a different T
                    // overwrites an earlier one.
                    foreach (MapDesignatorRow mapRow in viewModel.MapDesignators)
                    {
                        if (letters == mapRow.Designator)
                        {
                            // Value is converted only when T actually changes, so rows already of
                            // the mapped type keep their Value as it is.
                            if (item.T != mapRow.T)
                            {
                                item.T = mapRow.T;
                                item.Type = mapRow.Type;
                                item.Value = Commands.ConvertValue(mapRow.T, item.Value);
                            }
                            isMapped = true;
                        }
                    }

                    if (!isMapped)
                    {
                        item.T = "";
                        item.Type = "";
                        item.Value = "";
                    }
                }
            }
            ComponentGrid.RefreshData();
            ComponentGrid.UpdateLayout();
            ComponentView.UpdateLayout();
        }

        /// <summary>
        /// UseShellExecute lets the shell open the link or file with its default handler; without
        /// it, Process.Start on a URL fails under .NET Core and later.
        /// </summary>
        private void OpenLink(string path) {
            var sInfo = new ProcessStartInfo(path) {
                UseShellExecute = true,
            };
            Process.Start(sInfo);
        }

        private void CalledexLogoClick(object sender, RoutedEventArgs e)
        {
            OpenLink(@"https://vendor.example/eda/");
        }

        private void HyperlynxLogoClick(object sender, RoutedEventArgs e)
        {
            OpenLink(@"https://vendor.example/eda/hyperlynx-connector/");
        }

        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            OpenLink(@"https://vendor.example/wp-content/uploads/HL_Connector_UG.pdf");
        }

        /// <summary>
        /// Opens the demo project stored in a folder next to the assembly, shows its PCB document,
        /// brings the panel forward and runs database setup on it.
        /// </summary>
        private void TestProject_Click(object sender, RoutedEventArgs e)
        {
            Assembly m_objAssembly = Assembly.GetExecutingAssembly();

            if (m_objAssembly != null)
            {
                if (m_objAssembly.CodeBase != null)
                {
                    var testProject = Path.Combine(Path.GetDirectoryName(m_objAssembly.Location), "Calledex_demo", "Calledex_Demo_Board.PrjPcb");
                    if (File.Exists(testProject))
                    {
                        // The Navigate command opens the project in the client before the
                        // workspace calls load and show it.
                        DXP.Utils.RunCommand("Client:Navigate", "Mode = Go | Address = " + testProject);
                        var workspace = DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as RT_Workspace.IWorkspace;
                        var project = (workspace.DM_OpenProject(testProject, true) as RT_ClientServerInterface.IDXPProject);
                        workspace.DM_ShowProject(testProject);

                        var PCB = DXPHelper.FindPCB(project, false);

                        // A project with no reachable PCB document is reported with the license
                        // warning and nothing further happens.
                        if (PCB == null)
                        {
                            Melnotro.Controls.Wpf.MessageBox.ShowWarning("The Test Project cannot be open due to the absence of an active license", "Warning");
                            return;
                        }

                        var doc = DXP.IClientHelper.OpenDocument(DXP.GlobalVars.Client, "PCB", PCB.GetState_FileName());

                        if (doc != null)
                        {
                            DXP.GlobalVars.Client.ShowDocument(doc);
                            var Guimanager = DXP.IClientHelper.GetGUIManager(DXP.GlobalVars.Client);
                            if (Guimanager != null)
                            {
                                Guimanager.SetPanelActiveInCurrentForm("HyperLynx Connector");
                                Guimanager.SetPanelVisibleInCurrentForm("HyperLynx Connector", true);
                                // Runs the same handler as the setup button, so if the caption
                                // already reads "Reset Database", this call resets the data
                                // instead of loading the demo board.
                                SetupDatabaseClick(this, e);
                            }
                        }
                    }
                }
            }
        }

        private void SaveDatabaseClick(object sender, RoutedEventArgs e)
        {
            // The mode string selects what FullExport does; this panel passes "save", "launchSI"
            // and "launchPI".
            HyperLynx_Export.FullExport("save", viewModel); 
        }

        /// <summary>
        /// Adds or removes a read-only ComponentGrid column when a parameter checkbox changes, so
        /// the user can view that parameter next to each component.
        /// </summary>
        private void GridViewBase_OnCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Save changes
            (sender as DataViewBase)?.PostEditor();

            // The column field name is built the same way as the row keys: "Part Number" becomes
            // "int_Part_Number", which is the dictionary key the ExpandoObject rows use for that
            // parameter.
            var paramname = PropertyGrid.GetCellValue(e.RowHandle, "Parameter").ToString();
            var columnname = "int_" + paramname.Replace(' ', '_');

            if (e.Value is bool && (bool)e.Value)
            {
                // A checked box adds the new column at the end of the column list, after the fixed
                // columns that UncheckAllParameters keeps.
                GridColumn gc = new GridColumn();
                gc.FieldName = columnname;
                gc.Header = paramname;
                gc.ReadOnly = true;
                ComponentGrid.Columns.Add(gc);
            }
            else
            {
                // The column is removed at its position in Columns. Index 0 means "not found",
                // which works because a parameter column can never be first.
                var index = 0;
                foreach (var c in ComponentGrid.Columns)
                {
                    if (c.FieldName == columnname)
                    {
                        index = ComponentGrid.Columns.IndexOf(c);
                        break;
                    }
                }
                if (index != 0)
                    ComponentGrid.Columns.RemoveAt(index);
            }
        }

        /// <summary>
        /// What is cleared depends on the button caption, which ComponentGrid_SelectionChanged sets
        /// from the current selection.
        /// </summary>
        private void ClearTable(object sender, RoutedEventArgs e)
        {
            if (ClearButton.Content.ToString() == "Clear All Table")
            {
                // очистка данных о компонентах
                foreach (dynamic row in viewModel.ComponentsRows)
                {
                    row.Value = "";
                    row.IBIS = "";
                    row.Component = "";
                }
            }
            if (ClearButton.Content.ToString() == "Clear Selected Rows")
            {
                foreach (var item in ComponentGrid.SelectedItems)
                {
                    // The rows are ExpandoObjects, which implement IDictionary<string, object>, so
                    // writing through the dictionary changes the same fields that the dynamic
                    // access above changes.
                    var row = (IDictionary<string, Object>)item;
                    row["Value"] = "";
                    row["IBIS"] = "";
                    row["Component"] = "";
                }
            }
        }

        private void UncheckAll(object sender, RoutedEventArgs e)
        {
            UncheckAllParameters();
        }

        private void NetsListViewChanged(object sender, RoutedEventArgs e)
        {
            // A pair needs exactly two nets, so the button is enabled only for a selection of two.
            AddPairButton.IsEnabled = NetsListView.SelectedItems.Count == 2;
        }

        private void DifferentialPairsListChanged(object sender, RoutedEventArgs e)
        {
            RemovePairsButton.IsEnabled = DifferentialPairsList.SelectedItems.Count > 0;
            SwapPairButton.IsEnabled = DifferentialPairsList.SelectedItems.Count > 0;
        }

        private void AddPairButtonClick(object sender, RoutedEventArgs e)
        {
            if (NetsListView.SelectedItems.Count == 2)
                HyperLynx_Import.CreateNewDiffPairFromNets(NetsListView.SelectedItems[0].ToString(), NetsListView.SelectedItems[1].ToString(), viewModel);
        }

        private void RemovePairsButtonClick(object sender, RoutedEventArgs e)
        {
            // The selection is copied first, because removing pairs from DifferentialPairs changes
            // SelectedItems while it would otherwise be enumerated.
            List<string> selectedPairs = new List<string>();
            foreach (string item in DifferentialPairsList.SelectedItems)
                selectedPairs.Add(item.ToString());
            foreach (var item in selectedPairs)
            {
                viewModel.DifferentialPairs.Remove(item.ToString());
                // Pair strings have the form "A <-> B". Splitting "CLK_P <-> CLK_N" returns
                // "CLK_P" and "CLK_N" to the list of unpaired nets.
                string[] separatingStrings = { " <-> " };
                var netNames = item.ToString().Split(separatingStrings, System.StringSplitOptions.None);
                foreach (var netName in netNames) {
                    viewModel.PowerNetsWithoutPairs.Add(netName);
                    // The filtered master list is updated only once it has been filled by the
                    // filter box; while it is empty, the filter handler fills it from
                    // PowerNetsWithoutPairs on its next run.
                    if (viewModel.PowerNetsWithoutPairsFiltered.Count > 0)
                        viewModel.PowerNetsWithoutPairsFiltered.Add(netName);
                }
            }
            selectedPairs.Clear();
        }

        private void SwapPairButtonClick(object sender, RoutedEventArgs e)
        {
            List<string> selectedPairs = new List<string>();
            foreach (string item in DifferentialPairsList.SelectedItems)
                selectedPairs.Add(item);
            // Each pair is removed and added back reversed at the end, so "A <-> B" becomes "B <->
            // A". An entry without the separator is removed and not added back.
            foreach (var item in selectedPairs)
            {
                viewModel.DifferentialPairs.Remove(item);
                string[] separatingStrings = { " <-> " };
                var netNames = item.ToString().Split(separatingStrings, System.StringSplitOptions.None);
                if (netNames.Count() > 1)
                    viewModel.DifferentialPairs.Add(netNames[1] + " <-> " + netNames[0]);
            }
        }

        private void LaunchButtonClick(object sender, RoutedEventArgs e)
        {
            HyperLynx_Export.FullExport("launchSI", viewModel); 
        }

        // Start of PI
        private void StartPIButton_Click(object sender, RoutedEventArgs e)
        {
            HyperLynx_Export.FullExport("launchPI", viewModel);
        }

        /// <summary>
        /// Applies a net-rule edit to the rule list. When the focused row is "(All)", every rule
        /// that still holds the old value takes the new one and the view-model default is updated;
        /// otherwise every rule whose NetClass matches a selected row takes the new value.
        /// </summary>
        private void GridViewBase_OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var OldValue = e.OldValue;
            var NewValue = e.Value;
            string columnname = e.Column.FieldName;
            if (NetRulesTable.GetFocusedRowCellValue("NetClass").ToString() == "(All)")
            {
                // Only rules equal to the old value change, so customised classes keep their
                // values. For example, if delays are "1ns" everywhere but one class is "2ns",
                // changing (All) to "3ns" leaves the "2ns" class alone.
                for (int p = 0; p < viewModel.PowerRules.Count; p++)
                {
                    switch (columnname)
                    {
                        case "InitialDelay":
                            if (viewModel.PowerRules[p].InitialDelay == OldValue.ToString())
                            {
                                viewModel.PowerRules[p].InitialDelay = NewValue.ToString();
                            }
                            break;
                        case "Stimulus":
                            if (viewModel.PowerRules[p].Stimulus == OldValue.ToString())
                            {
                                viewModel.PowerRules[p].Stimulus = NewValue.ToString();
                            }
                            break;
                        case "Frequence":
                            if (viewModel.PowerRules[p].Frequence == Convert.ToDouble(OldValue))
                            {
                                viewModel.PowerRules[p].Frequence = Convert.ToDouble(NewValue);
                            }
                            break;
                        case "DutyCycle":
                            if (viewModel.PowerRules[p].DutyCycle == Convert.ToDouble(OldValue))
                            {
                                viewModel.PowerRules[p].DutyCycle = Convert.ToDouble(NewValue);
                            }
                            break;
                        case "Crosstalk":
                            if (viewModel.PowerRules[p].Crosstalk == Convert.ToDouble(OldValue))
                            {
                                viewModel.PowerRules[p].Crosstalk = Convert.ToDouble(NewValue);
                            }
                            break;
                        default:
                            break;
                    }
                }

                // The defaults are stored as well, so they hold the value last set through the
                // "(All)" row.
                switch (columnname)
                {
                    case "InitialDelay":
                        viewModel.default_delay = NewValue.ToString();
                        break;
                    case "Stimulus":
                        viewModel.default_stimulus = NewValue.ToString();
                        break;
                    case "Frequence":
                        viewModel.default_frequency = Convert.ToDouble(NewValue);
                        break;
                    case "DutyCycle":
                        viewModel.default_dutycycle = Convert.ToDouble(NewValue);
                        break;
                    case "Crosstalk":
                        viewModel.default_crosstalk = Convert.ToDouble(NewValue);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // по выделенным строкам таблицы
                foreach (var rowHandle in NetRulesTable.GetSelectedRowHandles())
                {
                    var netClass = NetRulesTable.GetCellValue(rowHandle, "NetClass").ToString();
                    for (int p = 0; p < viewModel.PowerRules.Count; p++)
                    {
                        if (viewModel.PowerRules[p].NetClass == netClass)
                        {
                            switch (columnname)
                            {
                                case "InitialDelay":
                                    viewModel.PowerRules[p].InitialDelay = NewValue.ToString();
                                    break;
                                case "Stimulus":
                                    viewModel.PowerRules[p].Stimulus = NewValue.ToString();
                                    break;
                                case "Frequence":
                                    viewModel.PowerRules[p].Frequence = Convert.ToDouble(NewValue);
                                    break;
                                case "DutyCycle":
                                    viewModel.PowerRules[p].DutyCycle = Convert.ToDouble(NewValue);
                                    break;
                                case "Crosstalk":
                                    viewModel.PowerRules[p].Crosstalk = Convert.ToDouble(NewValue);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }


            }
        }

        private void ComponentGrid_OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Only RefDes gets the custom comparison; other columns sort normally because Handled
            // stays false for them.
            if (e.Column.FieldName == "RefDes")
            {
                var value1 = (string)e.Value1;
                var value2 = (string)e.Value2;

                e.Result = Commands.CompareDes(value1, value2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Text-input filter for value entry. It lets through digits, one decimal point, and the
        /// unit letters p, n, u, m, K and M, the letters only once the box already holds text. So
        /// "4.7K" can be typed, but a leading "K" or a lowercase "k" is refused.
        /// </summary>
        private void ValuesAssign(object sender, TextCompositionEventArgs e)
        {
            bool dotflag = false;
            bool letterflag = false;
            if (e.Text == ".")
            {
                if (!((TextBox)sender).Text.Contains("."))
                    dotflag = true;
            }

            if (e.Text == "p" || e.Text == "n" || e.Text == "u" || e.Text == "K" || e.Text == "M" || e.Text == "n" || e.Text == "m")
            {
                if (!String.IsNullOrEmpty(((TextBox)sender).Text))
                    letterflag = true;
            }

            // Only the last character of the incoming text is checked for being a digit.
            if (!(Char.IsDigit(e.Text[e.Text.Length - 1]) || dotflag || letterflag))
                e.Handled = true;
        }

        /// <summary>
        /// Writes the value from the AssignTextBox, converted for each row's type, into the Value of the selected rows of the ComponentGrid
        /// </summary>
        private void AssignButtonClick(object sender, RoutedEventArgs e)
        {
            var Value = AssignTextBox.Text;
            // Whitespace-only input is ignored, but the untrimmed text is what gets converted for
            // each row.
            if (String.IsNullOrEmpty(Value.Trim())) return;
            foreach (dynamic row in ComponentGrid.SelectedItems) {
                row.Value = Commands.ConvertValue(row.T, Value);
            }
        }

        /// <summary>
        /// Copies an edit in the Value or IBIS column to every selected component row, converting
        /// Value with each row's own type, so one edit can fill many rows.
        /// </summary>
        private void Components_OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Меняем значения в строках по выделению грида

            var Value = e.Value == null ? "" : e.Value.ToString();
            var column = e.Column.FieldName;
            // Negative handles, such as a new-item row or group rows, are ignored.
            if (e.RowHandle >= 0)
            {
                foreach (var rowHandle in ComponentGrid.GetSelectedRowHandles())
                {
                    var RefDes = ComponentGrid.GetCellValue(rowHandle, "RefDes").ToString();
                    var T = ComponentGrid.GetCellValue(rowHandle, "T").ToString();
                    // Looks up the bound row by RefDes; only the first row with that designator is
                    // updated.
                    dynamic row = viewModel.ComponentsRows.ToList().FirstOrDefault(x => ((dynamic)x).RefDes == RefDes);
                    if (row != null)
                    {
                        switch (column)
                        {
                            case "Value":
                                row.Value = Commands.ConvertValue(T, Value);
                                break;
                            case "IBIS":
                                row.IBIS = Value.ToString();
                                // An IBIS edit is also passed to SetComponentCell along with the
                                // updated row.
                                HyperLynx_Import.SetComponentCell((IDictionary<string, Object>)row, Value, viewModel);
                                break;
                            default:
                                break;
                        }
                    }
           
                }
            }
        }

        private void ComponentGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // The clear button's caption doubles as its mode; ClearTable reads it back.
            if (ComponentGrid.SelectedItems == null || ComponentGrid.SelectedItems.Count == 0)
            {
                ClearButton.Content = "Clear All Table";
            }
            else
            {
                ClearButton.Content = "Clear Selected Rows";

                // Assign panel
                var types = ComponentGrid.SelectedItems.Cast<IDictionary<string, Object>>().Select(byName => byName["T"].ToString()).ToList().Distinct().ToList();
                AssignTextBox.Text = "";
                if (types.Count == 1 && !string.IsNullOrEmpty(types[0]))
                {
                    if (types[0] == "C" || types[0] == "L" || types[0] == "R" || types[0] == "BD")
                    {
                        viewModel.Assignenable = true;
                    }
                    else
                    {
                        viewModel.Assignenable = false;
                    }
                }
                else
                {
                    viewModel.Assignenable = false;
                }
            }
        }

        private void IBISList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = IBISList.SelectedItem as IBISRow;
            if (item != null)
            {
                // Nothing happens when the viewer path in winibis does not exist.
                if (System.IO.File.Exists(viewModel.winibis) && item != null)
                {
                    if (System.IO.File.Exists(item.Path))
                        Process.Start(viewModel.winibis, "\"" + item.Path + "\"");
                    else
                        Melnotro.Controls.Wpf.MessageBox.Show(item.Path + "\n\nCan't find the file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Copies the chosen parameter's value into Value for the selected component rows, or for
        /// every row when none is selected, converting it with each row's T.
        /// </summary>
        private void CopyRowClick(object sender, RoutedEventArgs e)
        {

            if (PropertyGrid.SelectedItems == null || PropertyGrid.SelectedItems.Count == 0) return;

            // Uses the focused PropertyGrid item even when several rows are selected there.
            var paramname = ((CheckboxData)PropertyGrid.SelectedItem).Parameter;
            if (String.IsNullOrEmpty(paramname)) return;

            if (ComponentGrid.SelectedItems.Count > 0)
            {
                foreach (var row in ComponentGrid.SelectedItems)
                {
                    CopyParameterToValue(row);
                }
            }
            else
            {
                foreach (var row in viewModel.ComponentsRows)
                {
                    CopyParameterToValue(row);
                }
            }
            ComponentGrid.RefreshData();

            void CopyParameterToValue(dynamic row)
            {
                // Rows without a Type are skipped, and blank or missing parameter values never
                // overwrite an existing Value.
                if (!string.IsNullOrEmpty(row.Type))
                {
                    var key = "int_" + paramname.Replace(' ', '_');
                    if (((IDictionary<string, Object>)row).ContainsKey(key))
                    {
                        var value = ((IDictionary<string, Object>)row)[key];
                        if (value != null && !String.IsNullOrEmpty(value.ToString().Trim())) {
                            row.Value = Commands.ConvertValue((string)((IDictionary<string, Object>)row)["T"], value.ToString().Trim());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PowerNetsWithoutPairsFiltered acts as the full unfiltered list. It is filled on the
        /// first keystroke, and every later change rebuilds the visible list from it and removes
        /// the entries that do not match.
        /// </summary>
        private void TextBoxDifferentialPairsFilter_TextChanged(object sender, TextChangedEventArgs e) {
            if (viewModel.PowerNetsWithoutPairsFiltered.Count == 0) {
                foreach (string item in viewModel.PowerNetsWithoutPairs) {
                    viewModel.PowerNetsWithoutPairsFiltered.Add(item);
                }
            }
            // A new collection is created and NetsListView rebound, so the removals below do not
            // disturb a list the view is already enumerating.
            viewModel.PowerNetsWithoutPairs = new ObservableCollection<string>();
            NetsListView.ItemsSource = viewModel.PowerNetsWithoutPairs;
            foreach (var item in viewModel.PowerNetsWithoutPairsFiltered)
                viewModel.PowerNetsWithoutPairs.Add(item);

            if (!String.IsNullOrEmpty(TextBoxDifferentialPairsFilter.Text)){
                for (int i = viewModel.PowerNetsWithoutPairs.Count() - 1; i >= 0; i--)
                {
                    // The match is a case-sensitive substring test: the filter "CLK" keeps "CLK_P"
                    // but drops "clk_n".
                    if (!viewModel.PowerNetsWithoutPairs[i].Contains(TextBoxDifferentialPairsFilter.Text))
                    {
                        viewModel.PowerNetsWithoutPairs.RemoveAt(i);
                    }
                }
            }
        }
        
        private void ComponentGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            // Clearing the selection also makes ComponentGrid_SelectionChanged set the clear
            // button to "Clear All Table" whenever it raises the event.
            ComponentGrid.UnselectAll();
        }

        private void ResetLayerStack_Click(object sender, RoutedEventArgs e)
        {
            // Resetting the unit combo to "Mils" comes before the PCB check, so the units reset
            // even when no board is found.
            ComboBoxUtils.SelectedValue = "Mils";
            var PCB = DXPHelper.FindPCB(null, true);
            if (PCB == null) return;
            HyperLynx_Import.Get_LayerStack(viewModel);
        }

        private void ComponentGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The current row is shown on the PCB when a board is open; otherwise, if a schematic
            // document is current, it is shown there instead.
            if (ComponentGrid.CurrentItem != null)
            {
                dynamic row = ComponentGrid.CurrentItem as System.Dynamic.ExpandoObject;
                var PCB = IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(DXPHelper.PcbServer);
                if (PCB != null)
                {
                    Commands.ShowPCBComponentOnBoard(PCB, row.RefDes);
                }
                else
                {
                    Rt_Schematic.ISch_Document SchDoc = SCH.ISch_ServerInterfaceHelper.GetCurrentSchDocument(DXPHelper.SchServer);
                    if (SchDoc != null)
                    {
                        Commands.ShowSCHComponentOnSheme(row.RefDes);
                    }
                }
            }
        }
        private void PowerNetsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Highlight nets
            var PCB = IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(DXPHelper.PcbServer);
            if (PCB == null) return;
            if (PowerNetsGrid.CurrentItem != null)
            {
                dynamic row = PowerNetsGrid.CurrentItem as PowerNetRow;
                // Highlights the double-clicked net by name, but only while a PCB board is
                // current.
                Commands.ShowNetsOnBoard(PCB, row.Name);
            }
        }
        /// <summary>
        /// The light logos are shown only when the installed Melnotro theme name can be read and does
        /// not contain "Dark". When the theme is unknown, the images from XAML stay as they are.
        /// </summary>
        private void SetIconTheme()
        {
            bool bFlag = true;
            var MelnotroVersionStr = DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).GetValue("DesignSpace", "HRIDVersion");
            var Key = GetMelnotroBuildsNumber(MelnotroVersionStr);
            if (!String.IsNullOrEmpty(Key) && !Key.Contains("Dark")) bFlag = false;

            if(!bFlag) {
                // GetHbitmap produces a GDI bitmap handle, which CreateBitmapSourceFromHBitmap
                // turns into a WPF image source for the logo.
                var hhk11 = HyperLynxConnector.Properties.Resources.Hyperlynx_white.GetHbitmap();

                var createBitmapSourceFromGdiBitmap111 = Imaging.CreateBitmapSourceFromHBitmap( hhk11, 
                    IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions() );

                HyperLynx_logo.Source = createBitmapSourceFromGdiBitmap111;

                var hhk12 = HyperLynxConnector.Properties.Resources.Calledex_white.GetHbitmap();
                
                var createBitmapSourceFromGdiBitmap212 = Imaging.CreateBitmapSourceFromHBitmap( hhk12, 
                    IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions() );

                Calledex_logo.Source = createBitmapSourceFromGdiBitmap212;
            }
        }

        /// <summary>
        /// Matches the running HRID version against the Build value under each HKLM Melnotro build
        /// key, takes that key's UniqueID, and reads the UI theme name from the user's preferences
        /// under either of two product key names. Returns an empty string whenever any step finds
        /// nothing.
        /// </summary>
        private static string GetMelnotroBuildsNumber(string MelnotroVersionStr)
        {
            var Build = "";
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Melnotro\Builds")) {
                if (key == null) {
                    return "";
                }
                var versionFound = false;
                foreach (var subKeyName in key.GetSubKeyNames()) {
                    using (RegistryKey subKey = key.OpenSubKey(subKeyName)) {
                        if (subKey != null) {
                            // UniqueID is read only when it is enumerated after the matching Build
                            // value in the same key.
                            foreach (var version in subKey.GetValueNames()) {
                                if (version.Equals("Build")) {
                                    // Equals on the string compares against the registry object,
                                    // so it matches only a string value with the same text.
                                    if (MelnotroVersionStr.Equals(subKey.GetValue(version))) {
                                        versionFound = true;
                                    }
                                }
                                if (versionFound && version.Equals("UniqueID")) {
                                    Build = (string)subKey.GetValue(version);
                                    break;
                                }
                            }
                        }
                    }
                    // Stops at the first build key whose Build matched, even if no UniqueID was
                    // read from it.
                    if (versionFound) {
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(Build)) return "";
            // The plain product key name is tried first; the "NET 6" key name is used only when
            // the first key or its UIThemeName value is missing.
            using (RegistryKey preferencesKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Melnotro\\Melnotro Designer " + Build + "\\DesignExplorer\\Preferences\\Client\\Client Preferences")) {
                var themeName = preferencesKey?.GetValue("UIThemeName");
                            if (themeName != null) return themeName.ToString();
            }
            using (RegistryKey preferencesKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Melnotro\\Melnotro Designer NET 6 " + Build + "\\DesignExplorer\\Preferences\\Client\\Client Preferences")) {
                var themeName = preferencesKey?.GetValue("UIThemeName");
                if (themeName != null) return themeName.ToString();
            }
            return "";
        }

        /// <summary>
        /// Checks the chain being edited and saves it to AllChains, showing a warning and returning
        /// without saving at the first rule it breaks. Nothing happens when no start IC is
        /// selected.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            WarningSaveChain.Visibility = Visibility.Hidden;
            if (!string.IsNullOrEmpty(viewModel.Way.SelectedStartIC))
            {
                foreach (var chainItem in viewModel.Way.TableChain)
                {
                    // All checked pins of the source IC must sit on one net. The first checked
                    // pin's pad sets netName and every later checked pin's pad must match: pins on
                    // VCC pass, but a further checked pin on GND shows the warning.
                    if (chainItem.GroupType.Equals("1 Source IC"))
                    {
                        var netName = "";
                        foreach (PIRow pin in chainItem.Pins)
                        {
                            if (pin.Checked)
                            {
                                if (netName == "")
                                {
                                    foreach (IPCB_Pad pad in chainItem.Pads)
                                    {
                                        if (pad.GetState_Name().Equals(pin.Name))
                                        {
                                            netName = IPCB_PrimitiveHelper.GetState_Net(pad).GetState_Name();
                                            break;
                                        }
                                    }
                                }
                                foreach (IPCB_Pad pad in chainItem.Pads)
                                {
                                    if (pad.GetState_Name().Equals(pin.Name))
                                    {
                                        var padNetName = IPCB_PrimitiveHelper.GetState_Net(pad).GetState_Name();
                                        if (!padNetName.Equals(netName))
                                        {
                                            WarningSaveChain.Text = "IC source has several nets connected,\nplease select only pins of one net.";
                                            WarningSaveChain.Visibility = Visibility.Visible;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        // A source IC with empty NetNames is refused with the same message.
                        if (string.IsNullOrEmpty(chainItem.NetNames))
                        {
                            WarningSaveChain.Text = "IC source has several nets connected,\nplease select only pins of one net.";
                            WarningSaveChain.Visibility = Visibility.Visible;
                            return;
                        }
                    }
                    // Every series component needs a DC resistance before the chain can be saved.
                    if (chainItem.GroupType.Equals("2 Series Components") && string.IsNullOrEmpty(chainItem.Resistance))
                    {
                        WarningSaveChain.Text = "To save the net chain please enter\nDC resistance for all series components.";
                        WarningSaveChain.Visibility = Visibility.Visible;
                        return;
                    }
                }
                // A chain is identified by its start IC together with its power net; a match is
                // replaced in place and keeps its position in the list.
                for (int k = 0; k < viewModel.AllChains.Count; k++)
                {
                    if (viewModel.AllChains[k].SelectedStartIC == viewModel.Way.SelectedStartIC && viewModel.AllChains[k].SelectedPowerNetName == viewModel.Way.SelectedPowerNetName)
                    {
                        // On replace ResistanceValues is rebuilt before the method returns.
                        viewModel.AllChains[k] = viewModel.Way;
                        UpdateResistanceValues();
                        return;
                    }
                }
                // A chain with a new start IC and power net is appended, and the resistance map is
                // rebuilt to include its series parts.
                viewModel.AllChains.Add(viewModel.Way);
                UpdateResistanceValues();
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Removes the chain that is current in the grid and rebuilds the resistance map
            // without it.
            var chain = AllChainsGrid.CurrentItem as HyperLynxConnectorViewModel.Chain;
            if (chain != null)
            {
                viewModel.AllChains.Remove(chain);
                UpdateResistanceValues();
            }
        }

        /// <summary>
        /// Rebuilds the RefDes-to-resistance map from the series components of every saved chain.
        /// The first chain listing a designator wins, and an empty resistance is stored as "0": if
        /// chain A has R5 at "0.01" and chain B has R5 at "0.02", R5 maps to "0.01".
        /// </summary>
        private void UpdateResistanceValues()
        {
            viewModel.ResistanceValues = new Dictionary<string, string>();
            foreach (var chain in viewModel.AllChains)
            {
                foreach (var chainItem in chain.TableChain)
                {
                    if (chainItem.GroupType.Equals("2 Series Components") && !viewModel.ResistanceValues.ContainsKey(chainItem.RefDes))
                    {
                        var resistance = "0";
                        if (!string.IsNullOrEmpty(chainItem.Resistance)) resistance = chainItem.Resistance;
                        viewModel.ResistanceValues.Add(chainItem.RefDes, resistance);
                    }
                }
            }
        }

        private void PIStartAnalyze(object sender, EventArgs e)
        {
            // Rebuilds the combo text as a comma-joined list of checked resistor names, such as
            // "10k,4k7".
            PIResistorsGrid.Text = "";
            foreach (var row in PIResistorsGrid.Items) {
                if (((PIRow)row).Checked) {
                    if (!string.IsNullOrEmpty(PIResistorsGrid.Text)) PIResistorsGrid.Text = PIResistorsGrid.Text + ",";
                    PIResistorsGrid.Text = PIResistorsGrid.Text + ((PIRow)row).Name;
                }
            }
            // The chain is rebuilt only when startchain is set and both an IC and a power net are
            // selected.
            if (startchain) {
                if (ICComponentGrid.SelectedItem != null && PINetsGrid.SelectedItem != null)
                    viewModel.Way = PI_Analyze.StartOneChain(ICComponentGrid.SelectedItem.ToString(), (PINetsGrid.SelectedItem as PowerNetRow), viewModel.PIResistorsValues, viewModel);
            }
            // Runs even when no chain was built, so the parameter column reflects PIParameterName
            // on the current Way.
            AddColumnToWay(viewModel.PIParameterName);
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            bool dotflag = false;
            if (e.Text == ".")
            {
                if (!((TextBox)sender).Text.Contains("."))
                    dotflag = true;
            }

            // Only digits and a single decimal point are accepted; letters and signs are refused.
            if (!(Char.IsDigit(e.Text[e.Text.Length - 1]) || dotflag))
                e.Handled = true;
        }

        /// <summary>
        /// Returns the panel to its empty state. Every collection in the view model is replaced and
        /// the grid showing it is rebound straight away, because a grid keeps the instance it was
        /// given.
        /// </summary>
        internal void Reset()
        {
            viewModel.CurrentPCB = "";
            viewModel.CurrentPRJPCB = "";
            viewModel.PIParameterName = "";
            PIResistorsGrid.Text = "";
            PINetsGrid.Text = "";
            ICComponentGrid.Text = "";
            PIParameters.Text = "";
            WarningSaveChain.Visibility = Visibility.Hidden;
            // The first tab is selected again.
            MainTabControl.SelectedIndex = 0;
            viewModel.ComponentsRows = new ObservableCollection<System.Dynamic.ExpandoObject>();
            ComponentGrid.ItemsSource = viewModel.ComponentsRows;
            viewModel.PowerNets = new ObservableCollection<PowerNetRow>();
            PowerNetsGrid.ItemsSource = viewModel.PowerNets;
            viewModel.PowerNetsWithoutPairs = new ObservableCollection<string>();
            NetsListView.ItemsSource = viewModel.PowerNetsWithoutPairs;
            viewModel.PowerNetsWithoutPairsFiltered = new ObservableCollection<string>();
            viewModel.DifferentialPairs = new ObservableCollection<string>();
            DifferentialPairsList.ItemsSource = viewModel.DifferentialPairs;
            viewModel.PowerRules = new ObservableCollection<NetRuleRow>();
            NetRulesTable.ItemsSource = viewModel.PowerRules;
            viewModel.LayerStack = new ObservableCollection<LayerStackRow>();
            LayerStackTable.ItemsSource = viewModel.LayerStack;
            viewModel.ComponentParameters = new ObservableCollection<string>();
            NameforHYP.ItemsSource = viewModel.ComponentParameters;
            ValueforHYP.ItemsSource = viewModel.ComponentParameters;
            PIParameters.ItemsSource = viewModel.ComponentParameters;
            viewModel.ParameterCheckboxes = new ObservableCollection<CheckboxData>();
            PropertyGrid.ItemsSource = viewModel.ParameterCheckboxes;
            // The PI power-net map is replaced too, although no grid is bound to it here.
            viewModel.PIPowerNets = new Dictionary<IPCB_Net, Dictionary<string, List<IPCB_Pad>>>();
            viewModel.PIResistorsValues = new ObservableCollection<PIRow>();
            PIResistorsGrid.ItemsSource = viewModel.PIResistorsValues;
            viewModel.ICComponentList = new ObservableCollection<PIRow>();
            ICComponentGrid.ItemsSource = viewModel.ICComponentList;
            viewModel.AllChains = new ObservableCollection<HyperLynxConnectorViewModel.Chain>();
            AllChainsGrid.ItemsSource = viewModel.AllChains;
            viewModel.Way = new HyperLynxConnectorViewModel.Chain();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Settings are read before and after the modal dialog, so the grid types below use
            // whatever the dialog saved.
            Commands.GetSettings(viewModel);
            var PanelIO = new SettingsPanel(viewModel);
            PanelIO.ShowDialog();
            Commands.GetSettings(viewModel);

            UpdateTypesOfComponentGrid();
            // Setup is enabled again only when a database is loaded and bswini does not hold the
            // literal text "not found".
            if (viewModel.SetupButtonText == "Reset Database" && viewModel.bswini != "not found") viewModel.SetupEnabled = true;
        }

        private void MainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var tabItem = e.AddedItems[0] as TabItem;
                if (tabItem != null)
                {
                    // Index 6 is the PI tab. Opening it rebuilds the resistor list, with every
                    // Checked false, and gives each item of the current chain the view model's
                    // RefNets.
                    if (MainTabControl.SelectedIndex == 6)
                    {
                        UpdateResistorValues();
                        foreach (var chainItem in viewModel.Way.TableChain)
                        {
                            chainItem.RefNets = viewModel.RefNets;
                        }
                        PINetsGrid.ItemsSource = viewModel.PowerNetsWithVoltage;
                        PIResistorsGrid.ItemsSource = viewModel.PIResistorsValues;
                        PINetsGrid.UpdateLayout();
                        PIResistorsGrid.UpdateLayout();
                        TableChainGrid.RefreshData();
                    }
                }
            }
        }

        private void PIParameters_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            var comboBox = sender as ComboBox;
            if (comboBox != null) {
                if (comboBox.SelectedItem != null) {
                    // The selected parameter name is trimmed before it is used to build the "int_"
                    // key.
                    var parameter = comboBox.SelectedItem.ToString().Trim();
                    AddColumnToWay(parameter);
                }
            }
        }

        /// <summary>
        /// Fills and shows the chain table's parameter column, at index 7, for the given parameter.
        /// Each chain item whose RefDes matches a component row takes that row's parameter value,
        /// with null read as "". An empty parameter leaves the column hidden and Way.ParameterName
        /// unchanged.
        /// </summary>
        private void AddColumnToWay(string parameter) {
            TableChainGrid.Columns[7].Visible = false;
            if (!string.IsNullOrEmpty(parameter)) {
                foreach (dynamic comp in viewModel.ComponentsRows) {
                    // The key follows the component row naming: "Part Number" is looked up as
                    // "int_Part_Number".
                    if (((IDictionary<string, Object>)comp).ContainsKey("int_" + parameter.Replace(' ', '_'))) {
                        var Value = "";
                        var compvalue = ((IDictionary<string, Object>)comp)["int_" + parameter.Replace(' ', '_')];
                        if (compvalue != null) Value = compvalue.ToString();
                        foreach (var chainItem in viewModel.Way.TableChain) {
                            if (chainItem.RefDes.Equals(comp.RefDes)) chainItem.ParameterValue = Value;
                        }
                    }
                }
                viewModel.Way.ParameterName = parameter;
                TableChainGrid.Columns[7].Header = parameter;
                TableChainGrid.Columns[7].Visible = true;

                TableChainGrid.RefreshData();
            }
        }
        private void AllChainsGrid_MouseLeave(object sender, MouseEventArgs e) {
            (sender as Melnotro.Controls.Wpf.Grid).SelectedItems = null;
            (sender as Melnotro.Controls.Wpf.Grid).SelectedItem = null;
            (sender as Melnotro.Controls.Wpf.Grid).CurrentItem = null;
            (sender as Melnotro.Controls.Wpf.Grid).UnselectAll();
            (sender as Melnotro.Controls.Wpf.Grid).UpdateLayout();
        }
        private void AllChainsGrid_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e) {
            if ((sender as Melnotro.Controls.Wpf.Grid) != null) {
                // Clicks in the Button column are ignored here, so using that column's button does
                // not load the chain into the editor first.
                if ((sender as Melnotro.Controls.Wpf.Grid).CurrentColumn?.FieldName == "Button") return;
            }
            var newrow = e.NewItem as HyperLynxConnectorViewModel.Chain;
            if (newrow != null) {
                // startchain is cleared only while the IC and net texts are set, so those text
                // changes do not rebuild Way and replace the chain being loaded.
                startchain = false;
                ICComponentGrid.Text = newrow.SelectedStartIC;
                PINetsGrid.Text = newrow.SelectedPowerNetName;
                startchain = true;
                PIParameters.Text = newrow.ParameterName;
                PIResistorsGrid.Text = "";
                // Each resistor row takes its Checked state from the saved chain's list, matched
                // by Name; rows not in that list keep their current state.
                foreach (var row in PIResistorsGrid.Items) {
                    foreach (var chainrow in newrow.PIResistorsValues)
                        if (((PIRow)row).Name.Equals(chainrow.Name)) {
                            ((PIRow)row).Checked = chainrow.Checked;
                            break;
                        }
                    if (((PIRow)row).Checked) {
                        if (!string.IsNullOrEmpty(PIResistorsGrid.Text)) PIResistorsGrid.Text = PIResistorsGrid.Text + ",";
                        PIResistorsGrid.Text = PIResistorsGrid.Text + ((PIRow)row).Name;
                    }
                }
                viewModel.Way = newrow;
                AddColumnToWay(newrow.ParameterName);
            }
        }

        private void ICComponentGrid_DropDownClosed(object sender, EventArgs e) {
            if (ICComponentGrid.SelectedItem != null && PINetsGrid.SelectedItem != null) {
                viewModel.Way = PI_Analyze.StartOneChain(ICComponentGrid.SelectedItem.ToString(), (PINetsGrid.SelectedItem as PowerNetRow), viewModel.PIResistorsValues, viewModel);
                AddColumnToWay(viewModel.PIParameterName);
            }
        }

        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e) {
            if ( e != null && e.AddedItems.Count > 0 && e.AddedItems[0] is PowerNetRow RefNet ) {
                AddRefNets(RefNet, viewModel.Way,viewModel);
            }
        }
        /// <summary>
        /// For each source-IC item in the chain, collects the pads of the reference net that belong
        /// to that item's component and records the net name. An empty name clears the pads and
        /// stores the empty name.
        /// </summary>
        public static void AddRefNets(PowerNetRow RefNet, HyperLynxConnectorViewModel.Chain Way, HyperLynxConnectorViewModel viewModel) {
            foreach (var chainItem in Way.TableChain) {
                if (chainItem.GroupType.Equals("1 Source IC")) {
                    if (!string.IsNullOrEmpty(RefNet.Name)) {
                        chainItem.RefNetPads = new List<IPCB_Pad>();
                        var PCB = DXPHelper.FindPCB(null, true);

                        // With no PCB found the method returns at once, so any later source-IC
                        // items are left unchanged.
                        if (PCB == null) return;
                        var groupIter = IPCB_GroupHelper.GroupIterator_Create(RefNet.Net);
                        // The iterator is filtered to pads only, and it is destroyed after the
                        // loop, so every create here is paired with a destroy.
                        IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(groupIter, new TObjectSet(new TObjectId[] { TObjectId.ePadObject }));
                        var board_obj = IPCB_AbstractIteratorHelper.FirstPCBObject(groupIter); // in net 
                        while (board_obj != null) {
                            var pad = board_obj as IPCB_Pad;
                            // Pads not placed in a component are skipped.
                            if (pad.GetState_InComponent()) {
                                var group_refdes = IPCB_ComponentHelper.GetState_Name(IPCB_PrimitiveHelper.GetState_Component(pad)).GetState_Text();
                                if (group_refdes.Equals(chainItem.RefDes)) {
                                    chainItem.RefNetPads.Add(pad);
                                }
                            }
                            board_obj = IPCB_AbstractIteratorHelper.NextPCBObject(groupIter);
                        }

                        IPCB_GroupHelper.GroupIterator_Destroy(RefNet.Net, ref groupIter);
                        chainItem.RefNet = RefNet.Name;
                    }
                    else {
                        chainItem.RefNetPads = new List<IPCB_Pad>();
                        chainItem.RefNet = RefNet.Name;
                    }
                }
            }
        }

        private void PIResistorsGrid_DropDownOpened(object sender, EventArgs e) {
            // Takes a fresh copy of the checked states each time the drop-down opens, for the
            // close handler to compare against.
            ResistanceChanges = new ObservableCollection<PIRow>();
            foreach (var res in viewModel.PIResistorsValues) {
                ResistanceChanges.Add(new PIRow() { Name = res.Name, Checked = res.Checked, Value = res.Value });
            }
        }

        private void PIResistorsGrid_DropDownClosed(object sender, EventArgs e) {
            PIResistorsGrid.Text = "";
            foreach (var row in PIResistorsGrid.Items) {
                if (((PIRow)row).Checked) {
                    if (!string.IsNullOrEmpty(PIResistorsGrid.Text)) PIResistorsGrid.Text = PIResistorsGrid.Text + ",";
                    PIResistorsGrid.Text = PIResistorsGrid.Text + ((PIRow)row).Name;
                }
            }
            // The lists are compared by index and the first difference triggers a single rebuild;
            // toggling the second of three resistors rebuilds once, and closing with no change
            // rebuilds nothing.
            for (int i = 0; i < ResistanceChanges.Count; ++i) {
                if (ResistanceChanges[i].Checked != viewModel.PIResistorsValues[i].Checked) {
                    if (ICComponentGrid.SelectedItem != null && PINetsGrid.SelectedItem != null) {
                        viewModel.Way = PI_Analyze.StartOneChain(ICComponentGrid.SelectedItem.ToString(), (PINetsGrid.SelectedItem as PowerNetRow), viewModel.PIResistorsValues, viewModel);
                        AddColumnToWay(viewModel.PIParameterName);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the chain row's component on the PCB when a board is open; otherwise, if a
        /// schematic document is current, shows it there instead.
        /// </summary>
        private void TableChainGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (TableChainGrid.CurrentItem != null) {
                var row = TableChainGrid.CurrentItem as HyperLynxConnectorViewModel.ChainItem;
                var PCB = IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(DXPHelper.PcbServer);
                if (PCB != null) {
                    Commands.ShowPCBComponentOnBoard(PCB, row.RefDes);
                }
                else {
                    var SchDoc = SCH.ISch_ServerInterfaceHelper.GetCurrentSchDocument(DXPHelper.SchServer);
                    if (SchDoc != null) {
                        Commands.ShowSCHComponentOnSheme(row.RefDes);
                    }
                }
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e) {
            // Refreshes the chain table so a checkbox click shows up at once.
            TableChainGrid.RefreshData();
        }
        /// <summary>
        /// Copies an edit in the Voltage column to every selected power net, matched by Name, so
        /// one edit sets the voltage of many nets.
        /// </summary>
        private void TableView_CellValueChanged_1(object sender, CellValueChangedEventArgs e) {

            // Меняем значения в строках по выделению грида
            var Value = e.Value == null ? "" : e.Value.ToString();
            var column = e.Column.FieldName;
            if (e.RowHandle >= 0 && column.Equals("Voltage")) {
                foreach (var rowHandle in PowerNetsGrid.GetSelectedRowHandles()) {
                    var name = PowerNetsGrid.GetCellValue(rowHandle, "Name");
                    if (name != null) {
                        var net = viewModel.PowerNets.ToList().FirstOrDefault(n => n.Name == name.ToString());
                        if (net != null) net.Voltage = Value;
                    }
                }
            }
            PowerNetsGrid.RefreshData();
        }

        private void ComboButton_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // These change notifications make the layer-stack bindings read their values again, so
            // the thickness column follows the chosen unit.
            viewModel.ViewModelRaisePropertyChanged("LayerStack");
            viewModel.ViewModelRaisePropertyChanged("Thickness_columnname");
            viewModel.ViewModelRaisePropertyChanged("LayerStack_Thickness");
            LayerStackTable.RefreshData();
        }

        private void LayerStackTable_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e) {
            viewModel.ViewModelRaisePropertyChanged("LayerStack");
            viewModel.ViewModelRaisePropertyChanged("Thickness_columnname");
            viewModel.ViewModelRaisePropertyChanged("LayerStack_Thickness");
            LayerStackTable.RefreshData();
        }

        /// <summary>
        /// Keeps values entered in grid editors in range: negative float, double and int values
        /// become zero, and ints above 10 become 10, so -3 becomes 0 and 12 becomes 10.
        /// </summary>
        private void PART_Editor_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e) {
            DevExpress.Xpf.Grid.EditGridCellData cell;
            if (e.NewValue is float && (float)e.NewValue < 0) e.NewValue = 0;                // speed & marfa
            if (e.NewValue is double && (double)e.NewValue < 0) e.NewValue = 0.0;            // thickness
            if (e.NewValue is int && (int)e.NewValue < 0) e.NewValue = 0;                    // process
            if (e.NewValue is int && (int)e.NewValue > 10) e.NewValue = 10;                  // process
            // Skipped while the old value is a validation error, so only valid edits reach the
            // chain and component data.
            if (!(e.OldValue is DevExpress.Xpf.Editors.Validation.ValidationException)) {
                if(((DevExpress.Xpf.Editors.TextEdit)e.OriginalSource).Name.Equals("PART_Editor")) {
                    cell = ((DevExpress.Xpf.Grid.EditGridCellData)(((DevExpress.Xpf.Editors.TextEdit)e.OriginalSource).DataContext));
                    var rowNum = cell.RowHandle.Value;
                    var columnname = cell.Column.FieldName;
                    // For the parameter column: when the component's own parameter is blank, the
                    // typed value is kept in the chain item and the component's field is set to
                    // ""; otherwise the typed value is written back to the component row.
                    if (!string.IsNullOrEmpty(viewModel.Way.ParameterName) && columnname.Equals("ParameterValue")) {
                        var Value = "";
                        // The row handle is used as an index into TableChain, which requires the
                        // grid's row order to match the list order.
                        var comp = viewModel.ComponentsRows.ToList().FirstOrDefault(x => ((dynamic)x).RefDes == viewModel.Way.TableChain[rowNum].RefDes);
                        if (comp != null) {
                            var compvalue = ((IDictionary<string, Object>)comp)["int_" + viewModel.Way.ParameterName.Replace(' ', '_')];
                            if (compvalue != null) Value = compvalue.ToString();
                        }
                        if (string.IsNullOrEmpty(Value.Trim())) {
                            if (!string.IsNullOrEmpty(e.NewValue.ToString().Trim())) {
                                viewModel.Way.TableChain[rowNum].ParameterValue = e.NewValue.ToString().Trim();
                                if (comp != null) ((IDictionary<string, Object>)comp)["int_" + viewModel.Way.ParameterName.Replace(' ', '_')] = "";
                            }
                        }
                        else {
                            ((IDictionary<string, Object>)comp)["int_" + viewModel.Way.ParameterName.Replace(' ', '_')] = e.NewValue.ToString().Trim();
                        }
                    }
                }
            }
        }

        private void TableChainGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e) {
            // Any change of selection in the chain table hides the last save warning.
            WarningSaveChain.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Applies a Resistance or Current edit to every chain item that matches a selected row's
        /// RefDes and Pin, but only where that item allows the field. Resistance is converted as an
        /// "R" value and Current with ConvertCurrent.
        /// </summary>
        private void TableView_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            var Value = e.Value == null ? "" : e.Value.ToString();
            var column = e.Column.FieldName;
            WarningSaveChain.Visibility = Visibility.Hidden;

            if (e.RowHandle >= 0) {
                //меняем значения в строках по выделению грида
                foreach (var rowHandle in TableChainGrid.GetSelectedRowHandles()) {
                    var RefDes = TableChainGrid.GetCellValue(rowHandle, "RefDes").ToString();
                    var Pin = TableChainGrid.GetCellValue(rowHandle, "Pin").ToString();
                    for (int k = 0; k < viewModel.Way.TableChain.Count; k++) {
                        var item = viewModel.Way.TableChain[k];
                        if (item.RefDes.Equals(RefDes) && item.Pin.Equals(Pin)) {
                            switch (column) {

                                case "Resistance":
                                    if (item.ResistanseEnabled) item.Resistance = Commands.ConvertValue("R", Value);
                                    break;
                                case "Current":
                                    if (item.CurrentEnabled) item.Current = Commands.ConvertCurrent(Value);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                TableChainGrid.RefreshData();
                // The resistance map is rebuilt after the edit; it reads from saved chains, so an
                // edit to a saved chain that is being shown appears in the map right away.
                UpdateResistanceValues();
            }
        }
    }
}
