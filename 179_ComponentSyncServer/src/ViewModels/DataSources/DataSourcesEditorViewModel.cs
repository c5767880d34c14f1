/*
 * Shows the synchronization configuration's data sources as an editable tree. A single database
 * folder node sits at the top, each database data source is a node under it, and each table is a
 * node under its source. The constructor builds the tree from the existing configuration and then
 * subscribes to the configuration's add and remove events, so the tree stays in step whenever the
 * configuration changes. Commands add sources from a connection-string dialog, a DbLib file,
 * Access or Excel files, a CSV folder, or dropped files. The file-based paths raise start and
 * finish events around the work and then map each added table through the component mapper.
 * Selection changes reach listeners through a debounced SelectionChanged event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ADODB;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.FileDialogs;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Data;
using ComponentSync.Core.Editing;
using ComponentSync.Server.Resources;
using ComponentSync.Server.Utility;
using Microsoft.Win32;
using MSDASC;
using ComponentSync.Server.Mapping;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace ComponentSync.Server.ViewModels.DataSources
{    
    public class DataSourcesEditorViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Used after tables are added, to set up or repair their parameter mappings.
        /// </summary>
        private readonly IDataMapper componentMapper;
        private readonly RT_LoggerInterfaces.ILogger log = LoggerManager.GetLogger();

        public DataSourcesEditorViewModel(SynchronizationConfiguration configuration, IDataMapper componentMapper)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            this.componentMapper = componentMapper ?? throw new ArgumentNullException(nameof(componentMapper));
            Nodes = new ObservableCollection<DataSourcesEditorNodeViewModel>();
            SelectedNodes = new ObservableCollection<DataSourcesEditorNodeViewModel>();
            AddDataSourceFromConnectionStringCommand = new AsyncCommand<object>(AddDatabaseDataSourceCommandExecute);            
            AddDataSourceForDbLibsCommand = new AsyncCommand<object>(AddDataSourceFromDbLibsCommandExecute);
            AddDataSourceForAccessFilesCommand = new AsyncCommand<object>(AddDataSourceFromAccessFilesCommandExecute);
            AddDataSourceForExcelFilesCommand = new AsyncCommand<object>(AddDataSourceForExcelFilesCommandExecute);
            AddDataSourceForCsvFilesCommand = new AsyncCommand<object>(AddDataSourceForCsvFilesCommandExecute);
            RemoveSelectedDataSourcesCommand = new RelayCommand<object>(RemoveDataSourceCommandExecute, RemoveDataSourceCommandCanExecute);
            DragCommand = new RelayCommand<DragEventArgs>(DragCommandExecute);
            DropCommand = new AsyncCommand<DragEventArgs>(DropCommandExecute);

            // The initial tree is built before the configuration events are subscribed.
            // AddNodeForDataSource throws NotSupportedException for any source that is not a
            // DatabaseDataSource, so such a source in the configuration makes construction fail
            // here.
            foreach (DataSource dataSource in Configuration.DataSources)
            {
                var dsNode = AddNodeForDataSource(dataSource);                
                
                foreach (var table in dataSource.Tables)
                {
                    AddNodeForDataSourceTable(dsNode, table);
                }
            }

            // From here on, the tree changes only through these handlers. Commands such as
            // AddDatabaseDataSourceCommandExecute change the configuration and add no nodes
            // themselves.
            Configuration.DataSourceAdded += DataSourceAdded;
            Configuration.DataSourceRemoved += DataSourceRemoved;
            Configuration.DataSourceTableAdded += OnDataSourceTableAdded;
            Configuration.DataSourceTableRemoved += OnDataSourceTableRemoved;

            // Debounces selection changes. Each change to SelectedNodes cancels and restarts a 300
            // ms timer. Five selection changes in quick succession therefore raise
            // SelectionChanged once, about 300 ms after the last change, dispatched to the UI
            // thread.
            var raiseSelectionChanged = new DelayedOperation(() => SelectionChanged?.Invoke(this, EventArgs.Empty), 300);
            SelectedNodes.CollectionChanged += (sender, args) => raiseSelectionChanged.Schedule();
            
            // IsEmpty is computed, so it needs an explicit notification. Only the top-level
            // collection is watched, so adding a source under an existing folder node does not
            // raise it.
            Nodes.CollectionChanged += (_, _) => RaisePropertyChanged(nameof(IsEmpty));
        }

    
        /// <summary>
        /// Database sources are nested under the folder node, so this stays true until the first
        /// source creates the folder, and becomes true again only once the folder itself is
        /// removed.
        /// </summary>
        public bool IsEmpty => Nodes.Count == 0;

        public ICommand AddDataSourceFromConnectionStringCommand { get; }

        /// <summary>
        /// Opens the Data Link dialog on a fresh ADO connection. PromptEdit edits that connection
        /// in place through the ref object and returns false when the user cancels.
        /// </summary>
        private async Task AddDatabaseDataSourceCommandExecute(object arg)
        {
            var connection = new ADODB.Connection();
            object connectionAsObject = connection;
            
            var dialog = new DataLinks();
            var result = dialog.PromptEdit(ref connectionAsObject);
            
            if (!result)
            {
                return;
            }

            var connectionString = connection.ConnectionString;

            // A connection string that is already configured is rejected before any connection
            // attempt is made.
            if (Configuration.DataSources.HasDatabaseDataSource(connectionString))
            {
                var msg = LocalizedStrings.DataSourcesEditor_Error_DataSourceIsAlreadyAddedInConfiguration;
                MessageBox.ShowError(msg, LocalizedStrings.DataSourcesEditor_Caption_CannotAddDataSource);
                return;
            }

            // Filled by CheckConnection through its out parameter, and read only when the check
            // fails.
            Exception connectionException = null;

            // The connection test runs on the thread pool so the dialog-driven UI does not freeze
            // while it runs. The configuration is changed only after a successful check.
            if (await Task.Run(() => DbConnectionHelper.CheckConnection(connectionString, out connectionException)))
            {
                Configuration.DataSources.AddDatabaseDataSource(connectionString, null);                
            }
            else
            {
                var msg = string.Format(LocalizedStrings.DataSourcesEditor_ErrorWhileAddingDataSourceFromConnectionString0, connectionException.Message);
                log.Warn($"{msg}:\n{connectionException}");

                MessageBox.ShowError(msg, "Error");
            }
        }

        public bool SupportsDbLibs => FileBasedDataSourcesEditorHelper.SupportsDbLibs(Configuration);

        public ICommand AddDataSourceForDbLibsCommand { get; }

        private async Task AddDataSourceFromDbLibsCommandExecute(object arg)
        {
            // A single file is chosen. CheckFileExists is false, so the dialog also accepts a path
            // that does not exist yet.
            var dialog = new OpenFileDialog { Multiselect = false, CheckFileExists = false, Filter = LocalizedStrings.OpenFileDialog_Filter_DbLib };
            
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            
            log.Info($"Adding data source from DbLib '{dialog.FileName}'");

            // Started is raised only after the dialog is confirmed, so cancelling raises neither
            // event. The finally block pairs every Started with a Finished, even if adding or
            // mapping throws.
            AddingDataSourcesStarted?.Invoke(this, EventArgs.Empty);

            try
            {               
                var files = new[] { dialog.FileName };               
                var addedTables = await FileBasedDataSourcesEditorHelper.AddDataSourcesAndTablesAsync(Configuration, 
                    files, (path, errorText, exception) =>
                    {
                        var msg = string.Format(LocalizedStrings.DataSourcesEditor_ErrorWhileAddingDataSource01, Path.GetFileName(path), errorText);
                        log.Warn($"{msg}:\n{exception}");
                        MessageBox.ShowError(msg, "Error");
                    });
                
                // Unlike AddDataSourcesFromFiles, every table added from a DbLib goes through the
                // existing-mapping repair with ForDbLib options and is never auto-mapped. Tables
                // are processed one at a time, in order.
                foreach (var table in addedTables.Tables)
                {
                    await componentMapper.InitializeForExistingMappingAndFixIssuesAsync(table, DataSourceTableMapperFixOptions.ForDbLib);
                }
            }
            finally
            {
                AddingDataSourcesFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        public ICommand AddDataSourceForAccessFilesCommand { get; }

        private async Task AddDataSourceFromAccessFilesCommandExecute(object obj)
        {
            // The Access and Excel commands share one flow and differ only in the dialog filter.
            if (!SelectFilesWithDialog(LocalizedStrings.OpenFileDialog_Filter_Access, out var files))
            {
                return;
            }

            await AddDataSourcesFromFiles(files);
        }

        public ICommand AddDataSourceForExcelFilesCommand { get; }
        
        private async Task AddDataSourceForExcelFilesCommandExecute(object obj)
        {
            if (!SelectFilesWithDialog(LocalizedStrings.OpenFileDialog_Filter_Excel, out var files))
            {
                return;
            }

            await AddDataSourcesFromFiles(files);
        }

        public ICommand AddDataSourceForCsvFilesCommand { get; }

        private async Task AddDataSourceForCsvFilesCommandExecute(object obj)
        {
            // CSV sources are chosen as a folder, not as files. The browser starts in the
            // process's current directory, and the folder path itself is passed on as the single
            // entry.
            if (FolderChooserDialog.Show(LocalizedStrings.DatabaseConnectionWindow_Message_PleaseSelectFolderWithCsvFiles, Directory.GetCurrentDirectory(), out var folder))
            {
                await AddDataSourcesFromFiles(new[] { folder });
            }
        }

        public RelayCommand<object> RemoveSelectedDataSourcesCommand { get; }

        public ICommand DragCommand { get; }

        /// <summary>
        /// Sets drag-over feedback. Effects is reset to None so a drag with no supported file shows
        /// no drop. The first supported file found switches it to Copy and stops the scan. Data
        /// that is not a DataObject returns before the reset, leaving Effects unchanged.
        /// </summary>
        private void DragCommandExecute(DragEventArgs args)
        {
            if (!(args.Data is DataObject dataObject))
            {
                return;
            }

            args.Effects = DragDropEffects.None;
            
            if (!dataObject.ContainsFileDropList())
            {
                return;
            }
            
            foreach (string file in dataObject.GetFileDropList())
            {
                if (FileBasedDataSourcesEditorHelper.IsSupportedFileType(file))
                {
                    args.Effects = DragDropEffects.Copy;
                    args.Handled = true;
                    break;
                }
            }

        }

        public ICommand DropCommand { get; }

        private async Task DropCommandExecute(DragEventArgs args)
        {
            // Handled stays false unless at least one supported file is dropped, so other drops
            // stay unhandled.
            args.Handled = false;

            if (!(args.Data is DataObject dataObject))
            {
                return;
            }

            if (!dataObject.ContainsFileDropList())
            {
                return;
            }

            // Unsupported entries in a mixed drop are dropped silently. If two files are dropped
            // and only one is supported, only that one is added.
            var supportedFiles = dataObject.GetFileDropList().Cast<string>().Where(FileBasedDataSourcesEditorHelper.IsSupportedFileType).ToArray();

            if (!supportedFiles.Any())
            {
                return;
            }

            args.Handled = true;

            await AddDataSourcesFromFiles(supportedFiles);
        }

        public ObservableCollection<DataSourcesEditorNodeViewModel> Nodes { get; }

        public ObservableCollection<DataSourcesEditorNodeViewModel> SelectedNodes { get; }

        public event EventHandler SelectionChanged;

        /// <summary>
        /// The folder node is created with a null context, which fails both type checks, so
        /// selecting it contributes nothing here.
        /// </summary>
        public object[] SelectedDataSourceItems =>
            SelectedNodes.Select(n => n.Context).Where(i => i is DatabaseDataSource || i is DataSourceTable).ToArray();

        /// <summary>
        /// Expands the selection into tables. A table node yields its own table, and a database
        /// node yields the tables of its child nodes. The folder node yields every table of each
        /// source under it.
        /// </summary>
        public DataSourceTable[] GetDataSourceTablesInSelection()
        {
            if (SelectedNodes.Count == 0)
            {
                // Empty selection

                return Array.Empty<DataSourceTable>();
            }

            var tables = new List<DataSourceTable>();
            
            foreach (var nodeViewModel in SelectedNodes)
            {
                switch (nodeViewModel.NodeType)
                {
                    case DataSourcesEditorNodeType.DataSourceTable:
                        tables.Add((DataSourceTable)nodeViewModel.Context);
                        break;
                    case DataSourcesEditorNodeType.Database:
                        tables.AddRange(nodeViewModel.Nodes.Select(n=> (DataSourceTable)n.Context));
                        break;
                    case DataSourcesEditorNodeType.DatabaseFolder:
                        tables.AddRange(nodeViewModel.Nodes.Select(n => (DataSource)n.Context).SelectMany(ds => ds.Tables));
                        break;
                }
            }

            // Distinct removes overlaps. With table T selected along with its database, which
            // holds T and U, the list [T, T, U] becomes [T, U].
            return tables.Distinct().ToArray();
        }

        /// <summary>
        /// A table with no node in the tree is ignored silently.
        /// </summary>
        public void SetError(DataSourceTable dataSourceTable, string errorText)
        {
            DataSourcesEditorNodeViewModel node = FindTableNode(dataSourceTable);

            if (node != null)
            {
                node.ErrorText = errorText;
            }
        }

        public event EventHandler AddingDataSourcesStarted;
        public event EventHandler AddingDataSourcesFinished;

        private SynchronizationConfiguration Configuration { get; }

        private bool RemoveDataSourceCommandCanExecute(object arg)
        {
            // True for any selection, including the folder node on its own.
            return this.SelectedNodes.Any();
        }

        private void RemoveDataSourceCommandExecute(object arg)
        {
            // Database and table nodes are taken directly. Selecting the folder stands for all of
            // its source nodes, which are added next.
            var nodesToRemove = SelectedNodes
                .Where(n => n.NodeType == DataSourcesEditorNodeType.Database || n.NodeType == DataSourcesEditorNodeType.DataSourceTable)
                .ToList();

            nodesToRemove.AddRange(SelectedNodes.Where(n => n.NodeType == DataSourcesEditorNodeType.DatabaseFolder)
                .SelectMany(n => n.Nodes));

            // Captured before the loop so the folder can be removed once its last source node is
            // gone.
            var databaseFolder = Nodes.FirstOrDefault(n=>n.NodeType == DataSourcesEditorNodeType.DatabaseFolder);

            foreach (var nodeViewModel in nodesToRemove)
            {
                // The node is taken out of the tree first, then its configuration object is
                // removed.
                nodeViewModel.Remove();

                if (nodeViewModel.Context is DatabaseDataSource databaseDataSource)
                {
                    databaseDataSource.Remove();
                }
                else if (nodeViewModel.Context is DataSourceTable dataSourceTable)
                {
                    dataSourceTable.Remove();
                }
            }

            // An empty folder is removed, so IsEmpty becomes true again.
            if (databaseFolder != null && !databaseFolder.Nodes.Any())
            {
                databaseFolder.Remove();
            }
        }

        /// <summary>
        /// Only database sources get nodes, so any other source returns null, as does a tree that
        /// has no folder yet. Matching is done on node Context.
        /// </summary>
        private DataSourcesEditorNodeViewModel FindDataSourceNode(DataSource dataSource)
        {
            if (!(dataSource is DatabaseDataSource))
            {
                return null;
            }

            var dbFolderNode = this.Nodes.FirstOrDefault(n=>n.NodeType == DataSourcesEditorNodeType.DatabaseFolder);

            if (dbFolderNode == null)
            {
                return null;
            }

            var node = dbFolderNode.Nodes.FirstOrDefault(n => n.Context == dataSource);

            return node;
        }

        /// <summary>
        /// Looks up the source node first, then the child node whose Context is the table. The
        /// result is null when either step finds nothing.
        /// </summary>
        private DataSourcesEditorNodeViewModel FindTableNode(DataSourceTable dataSourceTable)
        {
            var dsNode = FindDataSourceNode(dataSourceTable.DataSource);

            if (dsNode == null)
            {
                return null;
            }

            var node = dsNode.Nodes.FirstOrDefault(n => n.Context == dataSourceTable);

            return node;
        }

        /// <summary>
        /// Mirrors the constructor's build for a single source, including its existing tables.
        /// </summary>
        private void DataSourceAdded(object sender, DataSourceEventArgs e)
        {
            var dsNode = AddNodeForDataSource(e.DataSource);

            foreach (var table in e.DataSource.Tables)
            {
                AddNodeForDataSourceTable(dsNode, table);
            }
        }

        private void DataSourceRemoved(object sender, DataSourceEventArgs e)
        {
            // A source with no node is ignored.
            var dsNode = FindDataSourceNode(e.DataSource);
            
            if (dsNode != null)
            {
                dsNode.Remove();
            }
        }

        private void OnDataSourceTableAdded(object sender, DataSourceTableEventArgs e)
        {
            var dsNode = FindDataSourceNode(e.DataSource);

            AddNodeForDataSourceTable(dsNode, e.Table);
            // The source node and the folder above it are expanded so that the new table is
            // visible.
            dsNode.IsExpanded = true;
            dsNode.ParentNode.IsExpanded = true;
        }
        
        private void OnDataSourceTableRemoved(object sender, DataSourceTableEventArgs e)
        {
            var dataSourceNode = FindDataSourceNode(e.DataSource);
            // The null-conditional lets a missing source node fall through to the early return.
            var dataSourceTableNode = dataSourceNode?.Nodes.FirstOrDefault(n => n.Context == e.Table);

            if (dataSourceTableNode == null)
            {
                return;
            }

            dataSourceTableNode.Remove();
        }

        /// <summary>
        /// Places a source node in the tree, creating the folder when needed.
        /// </summary>
        private DataSourcesEditorNodeViewModel AddNodeForDataSource(DataSource dataSource)
        {
            if (!(dataSource is DatabaseDataSource))
            {
                // We don't support file-based data sources yet
                throw new NotSupportedException();
            }

            var dbFolderNode = Nodes.FirstOrDefault(n => n.NodeType == DataSourcesEditorNodeType.DatabaseFolder);

            if (dbFolderNode == null)
            {
                // The folder is created lazily on first use with a null context and inserted at
                // index 0, so it stays the first top-level node.
                dbFolderNode = new DataSourcesEditorNodeViewModel(this, null, LocalizedStrings.DataSourcesEditor_DatabasesFolderDefaultName, null, DataSourcesEditorNodeType.DatabaseFolder);
                Nodes.Insert(0, dbFolderNode);
            }

            dbFolderNode.IsExpanded = true;

            string dsName = dataSource.Name;
            DataSourcesEditorNodeType dsNodeType = DataSourcesEditorNodeType.Database;

            // Each new source node starts out selected.
            var viewModel = new DataSourcesEditorNodeViewModel(this, dbFolderNode, dsName, dataSource, dsNodeType) { IsSelected = true };
            dbFolderNode.Nodes.Add(viewModel);

            return viewModel;
        }

        private DataSourcesEditorNodeViewModel AddNodeForDataSourceTable(DataSourcesEditorNodeViewModel dataSourceNode, DataSourceTable dataSourceTable)
        {
            // The node shows the table's FullName, and its parent is expanded to reveal it.
            var viewModel = new DataSourcesEditorNodeViewModel(this, dataSourceNode, dataSourceTable.FullName, dataSourceTable, DataSourcesEditorNodeType.DataSourceTable);
            dataSourceNode.Nodes.Add(viewModel);

            dataSourceNode.IsExpanded = true;

            return viewModel;
        }

        private bool SelectFilesWithDialog(string filterForDialog, out string[] filePaths)
        {
            // Starts as an empty array, so the out value is never null, even when the dialog is
            // cancelled.
            filePaths = new string[0];
            // Selecting several files is allowed, and only existing files are accepted.
            var dialog = new OpenFileDialog { Multiselect = true, CheckFileExists = true, Filter = filterForDialog };
            var result = dialog.ShowDialog();

            if (result == true)
            {
                filePaths = dialog.FileNames;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shared path for Access, Excel, CSV and drop adds. It raises Started and Finished like
        /// the DbLib command.
        /// </summary>
        private async Task AddDataSourcesFromFiles(string[] filesAndFolders)
        {
            log.Debug("Adding data sources from files:\n " + string.Join("\n", filesAndFolders));

            AddingDataSourcesStarted?.Invoke(this, EventArgs.Empty);

            try
            {                
                var addedTables = await FileBasedDataSourcesEditorHelper.AddDataSourcesAndTablesAsync(Configuration, filesAndFolders,
                    (path, errorText, exception) =>
                    {
                        var msg = string.Format(LocalizedStrings.DataSourcesEditor_ErrorWhileAddingDataSource01, Path.GetFileName(path), errorText);
                        log.Warn($"{msg}:\n{exception}");
                        MessageBox.ShowError(msg, "Error");
                    });

                // Each table is handled in order. A table that already has parameter mappings is
                // repaired against them using ForDbLib options. A table with no mappings is
                // auto-mapped.
                foreach (var table in addedTables.Tables)
                {
                    if (table.ParameterMappings.Any())
                    {
                        await componentMapper.InitializeForExistingMappingAndFixIssuesAsync(table, DataSourceTableMapperFixOptions.ForDbLib);
                    }
                    else
                    {
                        await componentMapper.AutoMapTableAsync(table);
                    }
                }
            }
            finally
            {
                AddingDataSourcesFinished?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
