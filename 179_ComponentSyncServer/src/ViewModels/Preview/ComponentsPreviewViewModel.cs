/*
 * Builds a read-only grid preview of the components that the configured data source tables would
 * produce, with one row per loaded record and one column per mapped parameter. Changes to
 * DataSourceTables or to the configuration schedule RefreshComponentsList, which snapshots each
 * table into a TableMappingData and generates rows and columns on a background task. It then
 * publishes the results to ComponentViewModels and ColumnGroups only if the set of tables has not
 * changed meanwhile. Per-table load failures are tracked in a small error store, which raises
 * public events only when a table's error appears, changes or clears. Grid commands supply unbound
 * cell values, validate cells against conversion results, and apply column visibility chosen in a
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Data;
using ComponentSync.Server.Utility;
using ComponentSync.Server.ViewModels.DataSources;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using RT_LoggerInterfaces;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine;
using ComponentSync.Server.Resources;

namespace ComponentSync.Server.ViewModels.Preview
{
    public class ComponentsPreviewViewModel : NotifyPropertyChangedBase
    {
        private static readonly ILogger log = LoggerManager.GetLogger();
        /// <summary>
        /// Field names of the two configuration columns, which UnboundDataCommandExecute recognises
        /// so it can answer them from the component's type and folder instead of its parameter
        /// values.
        /// </summary>
        private const string ComponentTypeFieldName = "ComponentType_C854B04B";
        private const string FolderFieldName = "FolderPath_C854B04B";
        /// <summary>
        /// Runs RefreshComponentsList when scheduled; both the DataSourceTables setter and
        /// OnConfigurationChanged go through it rather than calling the refresh directly.
        /// </summary>
        private readonly DelayedOperation refreshComponents;
        private readonly ParameterValueConvertor parameterValueConvertor;
        
        private DataSourceTable[] dataSourceTables;
        private ComponentViewModel[] componentViewModels;
        private string searchString;
        /// <summary>
        /// Token source of the most recent refresh; a new refresh cancels it before starting, so an
        /// older background load stops at its next cancellation check.
        /// </summary>
        private CancellationTokenSource lastReloadTaskCancellationTokenSource;
        /// <summary>
        /// Shared by every ColumnViewModel created in CreateColumn, together with the view id.
        /// </summary>
        private readonly ColumnSettingsStore columnSettingsStore = new ColumnSettingsStore();
        private readonly DataLoadErrorsStore errorsStore = new DataLoadErrorsStore();

        /// <summary>
        /// Remembers the last error text per data source and table, so repeated refreshes that fail
        /// the same way do not raise the error event again.
        /// </summary>
        private class DataLoadErrorsStore
        {
            /// <summary>
            /// Keyed by the data source name concatenated directly with the table name.
            /// </summary>
            private readonly Dictionary<string, string> errorPerTable = new Dictionary<string, string>();

            public event Action<string, string, string> ErrorOccured;

            public event Action<string, string> ErrorFixed;

            /// <summary>
            /// Raises ErrorOccured when the table has no stored error or when the text differs from
            /// the stored one, then always stores the new text. For example, setting the same text
            /// twice raises the event once.
            /// </summary>
            public void SetError(string dataSourceName, string tableName, string errorText)
            {
                if (errorPerTable.TryGetValue(dataSourceName + tableName, out var lastErrorText))
                {
                    if (lastErrorText != errorText)
                    {
                        ErrorOccured?.Invoke(dataSourceName, tableName, errorText);
                    }
                }
                else
                {
                    ErrorOccured?.Invoke(dataSourceName, tableName, errorText);
                }
                errorPerTable[dataSourceName + tableName] = errorText;
            }

            /// <summary>
            /// Raises ErrorFixed only if an error was stored, so clearing a table that never failed
            /// is silent.
            /// </summary>
            public void ClearError(string dataSourceName, string tableName)
            {
                if (errorPerTable.ContainsKey(dataSourceName + tableName))
                {
                    errorPerTable.Remove(dataSourceName + tableName);
                    ErrorFixed?.Invoke(dataSourceName, tableName);
                }
            }
        }

        /// <summary>
        /// Raised with the configuration's table object, resolved from the names held by the error
        /// store.
        /// </summary>
        public event EventHandler<DataSourceTableErrorEventArgs> DataLoadingErrorOccured;
        public event EventHandler<DataSourceTableErrorEventArgs> DataLoadingErrorFixed;

        /// <summary>
        /// Both arguments are required and throw ArgumentNullException when null.
        /// </summary>
        public ComponentsPreviewViewModel(SynchronizationConfiguration configuration, ServiceLocator serviceLocator)
        {
            ServiceLocator = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            refreshComponents = new DelayedOperation(RefreshComponentsList);
            parameterValueConvertor = new ParameterValueConvertor(ServiceLocator.ParameterValueConvertorFactory);
            ColumnGroups = new ObservableCollection<ColumnGroupViewModel>();
            componentViewModels = Array.Empty<ComponentViewModel>();
            UnboundDataCommand = new RelayCommand<UnboundDataEventArgs>(UnboundDataCommandExecute, UnboundDataCommandCanExecute);
            SelectColumnsCommand = new SimpleCommand(SelectColumnsExecute);
            ValidateCellCommand = new RelayCommand<GridCellValidationEventArgs>(ValidateCellCommandExecute);

            // Removing a data source or a single table clears its stored errors, so ErrorFixed can
            // be raised for it.
            Configuration.ConfigurationChanged += OnConfigurationChanged;
            Configuration.DataSourceRemoved += (sender, args) => { foreach(var table in args.DataSource.Tables) { errorsStore.ClearError(args.DataSource.Name, table.FullName); } };
            Configuration.DataSourceTableRemoved += (sender, args) => errorsStore.ClearError(args.DataSource.Name, args.Table.FullName);
            ErrorWithDetailsViewModel = new ErrorWithDetailsViewModel();
            // The store knows only names, so each handler looks the table up in the configuration
            // again and raises nothing when the lookup yields null.
            errorsStore.ErrorOccured += (dataSourceName, tableName, errorText) => {
                var table = Configuration.DataSources[dataSourceName]?.Tables[tableName];
                if (table != null)
                {
                    DataLoadingErrorOccured?.Invoke(this, new DataSourceTableErrorEventArgs(table, errorText));
                }
            };
            errorsStore.ErrorFixed += (dataSourceName, tableName) => {
                var table = Configuration.DataSources[dataSourceName]?.Tables[tableName];
                if (table != null)
                {
                    DataLoadingErrorFixed?.Invoke(this, new DataSourceTableErrorEventArgs(table, null));
                }
            };
        }

        #region Properties

        public SynchronizationConfiguration Configuration { get; }

        public ServiceLocator ServiceLocator { get; }

        public ICommand UnboundDataCommand { get; }

        public ICommand SelectColumnsCommand { get; }

        public ICommand ValidateCellCommand { get; }

        /// <summary>
        /// The getter never returns null; an unset field reads as an empty array.
        /// </summary>
        public DataSourceTable[] DataSourceTables
        {
            get { return dataSourceTables ?? Array.Empty<DataSourceTable>(); }
            set
            {
                // Assignments whose generated view id equals the current one are ignored, so
                // reassigning an equivalent set of tables neither raises a change nor triggers a
                // reload.
                if (DataSourcesExtensions.GenerateViewId(dataSourceTables) ==
                    DataSourcesExtensions.GenerateViewId(value))
                {
                    return;
                }

                Set(ref dataSourceTables, value);
                refreshComponents.Schedule();
            }
        }

        public ComponentViewModel[] ComponentViewModels
        {
            get { return componentViewModels; }
            private set { Set(ref componentViewModels, value); }
        }

        public ObservableCollection<ColumnGroupViewModel> ColumnGroups { get; }

        /// <summary>
        /// True only when no columns are shown and no error is displayed, which is the plain empty
        /// state.
        /// </summary>
        public bool IsEmptyAndHasNoError => !HasContent && !ErrorWithDetailsViewModel.HasError;

        public bool HasContent => ColumnGroups.Count > 0;

        public ErrorWithDetailsViewModel ErrorWithDetailsViewModel { get; }

        public string SearchString { get => searchString; set { Set(ref searchString, value); } }

        /// <summary>
        /// A counter rather than a flag, because refreshes can overlap; IsLoading stays true until
        /// every started refresh has finished.
        /// </summary>
        public bool IsLoading => LoadingTasksCount > 0;

        private int loadingTasksCount;

        #endregion

        #region Methods

        /// <summary>
        /// Declared async void and called from the delayed operation, so every exception is caught
        /// here. Cancellation is swallowed silently, a per-table failure shows its message and
        /// marks that table, and any other failure shows a generic error; the last two both clear
        /// the grid.
        /// </summary>
        private async void RefreshComponentsList()
        {
            // Only tables with a data source and at least one parameter mapping can produce rows;
            // the same filter is repeated after the await to detect stale results.
            var tablesToLoad = DataSourceTables.Where(t => t.DataSource != null && t.ParameterMappings.Any()).ToArray();
            // With nothing to load the grid is emptied and any earlier error is dismissed, without
            // touching the loading counter.
            if (!tablesToLoad.Any())
            {
                ResetData();
                ErrorWithDetailsViewModel.ErrorInfo = null;
                RaisePropertyChanged(nameof(IsEmptyAndHasNoError));
                RaisePropertyChanged(nameof(HasContent));
                return;
            }
            
            try
            {
                // Incremented inside the try, so the finally block always balances it, including
                // on the early return below.
                LoadingTasksCount++;
                var generatedViewId = DataSourcesExtensions.GenerateViewId(tablesToLoad);
                var tableMappingData = tablesToLoad.Select(TableMappingFactory.FromDataSource).ToArray();
                // Mapping snapshots are taken on this thread before the background task starts, so
                // the task reads TableMappingData copies instead of the live configuration
                // objects.
                lastReloadTaskCancellationTokenSource?.Cancel();
                lastReloadTaskCancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = lastReloadTaskCancellationTokenSource.Token;
                // Passing the token to Task.Run as well makes a refresh that is cancelled before
                // the task starts throw OperationCanceledException without running
                // GenerateTableData.
                var (components, columns) = await Task.Run(() => GenerateTableData(tableMappingData, generatedViewId, cancellationToken), cancellationToken);

                // If the tables changed while loading, these results belong to an old set and are
                // dropped; the newer refresh scheduled by that change publishes its own. This
                // early return also skips the property notifications at the end.
                if(DataSourcesExtensions.GenerateViewId(DataSourceTables.Where(t => t.DataSource != null && t.ParameterMappings.Any()).ToArray()) != generatedViewId)
                {
                    return;
                }

                ErrorWithDetailsViewModel.ErrorInfo = null;
                ComponentViewModels = components;

                ColumnGroups.Clear();
                // Columns are grouped into bands by GroupHeader, ordered by header text.
                foreach (var group in columns.GroupBy(column => column.GroupHeader).OrderBy(group => group.Key))
                {
                    ColumnGroups.Add(new ColumnGroupViewModel(group.Key, group));
                }

                // A successful load clears stored errors for every loaded table, which raises
                // DataLoadingErrorFixed for tables that had failed before.
                foreach(var table in tableMappingData)
                {
                    errorsStore.ClearError(table.DataSourceName, table.FullTableName);
                }
            }
            catch (OperationCanceledException) { }
            catch (ComponentsPreviewLoadingException ex)
            {
                log.Warn($"{ex.Message} \n{ex.InnerException}");
                // The error panel shows the wrapping message and the underlying exception's
                // message as details.
                ErrorWithDetailsViewModel.ErrorInfo = new ErrorInfo(ex.Message, ex.InnerException?.Message);
                errorsStore.SetError(ex.DataSourceName, ex.TableName, LocalizedStrings.ComponentsPreview_CannotLoadDataForTable);
                ResetData();
            }
            catch (Exception ex)
            {
                // Unexpected failures are logged in full, while the user sees only a generic
                // localized message.
                log.Error($"Unexpected error while refresh entities list in preview panel: \n{ex}");
                ErrorWithDetailsViewModel.ErrorInfo = new ErrorInfo(LocalizedStrings.ComponentsPreview_UnexpectedErrorWhileLoadingData, null);
                ResetData();
            }
            finally
            {
                LoadingTasksCount--;
            }
            RaisePropertyChanged(nameof(IsEmptyAndHasNoError));
            RaisePropertyChanged(nameof(HasContent));
        }

        /// <summary>
        /// Runs on a worker thread. Configuration columns come first, then each table's new
        /// parameter columns, then the shared part-choice columns. Rows from all tables are
        /// concatenated in table order, and any non-cancellation failure while reading a table is
        /// wrapped with that table's names.
        /// </summary>
        private (ComponentViewModel[], ColumnViewModel[]) GenerateTableData(IEnumerable<TableMappingData> tableMappingData, string generatedViewId, CancellationToken cancellationToken)
        {
            var componentsData = new List<ComponentViewModel>(1000);
            var columnsData = new List<ColumnViewModel>(100);
            
            // These columns get no visible index; only the columns added later are numbered,
            // starting after them.
            var configurationColumns = GetConfigurationColumns(generatedViewId);
            columnsData.AddRange(configurationColumns);

            cancellationToken.ThrowIfCancellationRequested();
            // Shared across tables, so a parameter name already shown by an earlier table adds no
            // second column.
            var usedFieldNames = new HashSet<string>();

            // Creates as many part-choice groups as the table with the most part choices has. For
            // example, with tables having 2 and 3 part choices, groups 1 to 3 exist, and the first
            // table fills only groups 1 and 2. The caller has already ensured there is at least
            // one table, so Max has input.
            var partChoiceGroups = GetPartChoiceGroupsData(tableMappingData.Select(table => table.PartChoiceMappings.Count).Max()).ToList();

            foreach (var tableData in tableMappingData)
            {
                // The column sequence is lazy but is enumerated immediately by AddRange, so
                // usedFieldNames is updated before the next table is processed.
                var tableColumns = GetTableMappingColumns(tableData, usedFieldNames, generatedViewId, columnsData.Count);
                columnsData.AddRange(tableColumns);

                // GetComponentsData is an iterator, so loading actually happens during AddRange
                // inside this try, which is why its failures are caught and wrapped here.
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var tableComponentsData = GetComponentsData(tableData, partChoiceGroups, cancellationToken);
                    componentsData.AddRange(tableComponentsData);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch(Exception ex)
                {
                    throw new ComponentsPreviewLoadingException(ex, tableData.DataSourceName, tableData.FullTableName);
                }
            }

            // Added after all table columns, so the part-choice visible indexes follow every
            // parameter column.
            var partChoiceColumns = GetPartChoicesColumns(partChoiceGroups, generatedViewId, columnsData.Count);
            columnsData.AddRange(partChoiceColumns);

            return (componentsData.ToArray(), columnsData.ToArray());
        }

        /// <summary>
        /// Carries the names of the failing table so RefreshComponentsList can record the error
        /// against that table.
        /// </summary>
        private class ComponentsPreviewLoadingException : Exception
        {
            public string DataSourceName { get; }

            public string TableName { get; }

            public ComponentsPreviewLoadingException(Exception innerException, string dataSourceName, string tableName) :
                base(string.Format(LocalizedStrings.ComponentsPreview_Error_CannotLoadDataFor01, tableName, dataSourceName), innerException)
            {
                DataSourceName = dataSourceName;
                TableName = tableName;
            }
        }

        /// <summary>
        /// A snapshot of one table's mappings and loader, built on the UI thread and then read only
        /// by the background load.
        /// </summary>
        private class TableMappingData
        {
            public string DataSourceName { get; set; }
            public string FullTableName { get; set; }
            public string ComponentType { get; set; }
            public string FolderPath { get; set; }
            public string KeyParameter { get; set; }
            public ParameterMappingData[] ParameterMappings { get; set; }
            /// <summary>
            /// Column name to every included mapping that reads it, since one source column may
            /// feed several parameters.
            /// </summary>
            public Dictionary<string, List<ParameterMappingData>> ColumnNameToParameterMapping { get; set; }
            public List<PartChoiceMappingData> PartChoiceMappings { get; set; }
            public DataSourceTableDataLoader DataLoader { get; set; }
            public string[] MappedColumnNames { get; set; }
        }

        private class ParameterMappingData
        {
            public string ParameterName { get; }
            public string ColumnName { get; }
            public string DataTypeGuid { get; }

            public ParameterMappingData(string parameterName, string columnName, string dataType)
            {
                ParameterName = parameterName;
                ColumnName = columnName;
                // Left empty when no data type is given; that empty id is then passed to the value
                // convertor.
                DataTypeGuid = !string.IsNullOrEmpty(dataType) ? Utils.GetParameterTypeGuidByName(dataType) : string.Empty;
            }
        }

        private class PartChoiceMappingData
        {
            public string ManufacturerColumnName { get; }
            public string PartNumberColumnName { get; }

            public PartChoiceMappingData(string manufacturerColumnName, string partNumberColumnName)
            {
                ManufacturerColumnName = manufacturerColumnName;
                PartNumberColumnName = partNumberColumnName;
            }
        }

        /// <summary>
        /// Holds a 1-based part-choice number and derives the band header and unique field names
        /// from it. For example, index 2 gives the header "Part Choice 2" and the field "Part
        /// Choice 2_Manufacturer".
        /// </summary>
        private class PartChoiceColumnGroupData
        {
            private readonly int PartChoiceIndex;

            public PartChoiceColumnGroupData(int index)
            {
                PartChoiceIndex = index;
            }

            public string GroupDisplayName => $"Part Choice {PartChoiceIndex}";
            public string ManufacturerFieldName => GroupDisplayName + "_Manufacturer";
            public string PartNumberFieldName => GroupDisplayName + "_Part Number";
        }

        /// <summary>
        /// Only ComponentDataSourceTable instances provide component type, folder, key parameter
        /// and part choices; any other table gets nulls and an empty part-choice list.
        /// </summary>
        private static class TableMappingFactory
        {
            public static TableMappingData FromDataSource(DataSourceTable table)
            {
                var data = new TableMappingData
                {
                    DataSourceName = table.DataSource.Name,
                    FullTableName = table.FullName,
                };

                data.ComponentType = (table as ComponentDataSourceTable)?.ComponentType;
                data.FolderPath= (table as ComponentDataSourceTable)?.FolderPath;
                data.KeyParameter = (table as ComponentDataSourceTable)?.KeyParameter;

                data.ParameterMappings = GetParameterMappings(table);
                data.PartChoiceMappings = GetPartChoiceMappings(table).ToList();
                data.DataLoader = table.GetDataLoader();
                data.MappedColumnNames = DataSourcesExtensions.GetMappedColumnNames(table);
                data.ColumnNameToParameterMapping = GetColumnToParameterMapping(data.ParameterMappings);

                return data;
            }

            /// <summary>
            /// Only mappings marked IsIncluded take part in the preview.
            /// </summary>
            private static ParameterMappingData[] GetParameterMappings(DataSourceTable table)
            {
                return table.ParameterMappings.Where(p => p.IsIncluded).Select(pm =>
                    new ParameterMappingData(pm.ParameterName, pm.ColumnName, pm.DataType)).ToArray();
            }

            private static Dictionary<string, List<ParameterMappingData>> GetColumnToParameterMapping(ParameterMappingData[] mappings)
            {
                var map = new Dictionary<string, List<ParameterMappingData>>(mappings.Length);
                foreach (var mapping in mappings)
                {
                    if (!map.TryGetValue(mapping.ColumnName, out var columnMappings))
                    {
                        columnMappings = new List<ParameterMappingData>();
                        map.Add(mapping.ColumnName, columnMappings);
                    }
                    columnMappings.Add(mapping);
                }
                return map;
            }

            /// <summary>
            /// Keeps only included part-choice mappings, in configuration order; that order decides
            /// which part-choice group each one fills.
            /// </summary>
            private static IEnumerable<PartChoiceMappingData> GetPartChoiceMappings(DataSourceTable table)
            {
                if (table is ComponentDataSourceTable componentTable)
                {
                    foreach (var mapping in componentTable.PartChoiceMappings.Where(p => p.IsIncluded))
                    {
                        yield return new PartChoiceMappingData(mapping.ManufacturerColumnName, mapping.ManufacturerPartNumberColumnName);
                    }
                }
            }
        }

        private static IEnumerable<PartChoiceColumnGroupData> GetPartChoiceGroupsData(int count)
        {
            for (var i = 1; i <= count; i++)
            {
                yield return new PartChoiceColumnGroupData(i);
            }
        }

        /// <summary>
        /// The component type and folder columns appear only for a ComponentSyncConfiguration.
        /// </summary>
        private IEnumerable<ColumnViewModel> GetConfigurationColumns(string viewId)
        {
            if (Configuration is ComponentSyncConfiguration)
            {
                yield return CreateColumn(ComponentTypeFieldName, LocalizedStrings.ComponentsPreview_ColumnHeader_ComponentType, viewId);
                yield return CreateColumn(FolderFieldName, LocalizedStrings.ComponentsPreview_ColumnHeader_Folder, viewId);
            }
        }

        /// <summary>
        /// Yields one column per new parameter name, numbered from lastIndex + 1. For example,
        /// after the two configuration columns, lastIndex is 2 and the first parameter column gets
        /// index 3.
        /// </summary>
        private IEnumerable<ColumnViewModel> GetTableMappingColumns(TableMappingData tableData, HashSet<string> usedFieldNames, string viewId, int lastIndex)
        {
            // The filter is evaluated lazily while iterating, so a name added below also
            // suppresses a later duplicate within the same table.
            var uniqueParameterMappings = tableData.ParameterMappings.Where(p => !usedFieldNames.Contains(p.ParameterName));
            foreach (var parameterMapping in uniqueParameterMappings)
            {
                // Remove auto-generated ID
                if (parameterMapping.ParameterName == "ID" && parameterMapping.ColumnName == "<Auto>")
                {
                    continue;
                }

                usedFieldNames.Add(parameterMapping.ParameterName);
                yield return CreateColumn(parameterMapping.ParameterName, parameterMapping.ParameterName, viewId).WithVisibleIndex(++lastIndex);
            }
        }

        private IEnumerable<ColumnViewModel> GetPartChoicesColumns(IEnumerable<PartChoiceColumnGroupData> mappingData, string viewId, int lastIndex)
        {
            var partChoiceNumber = 1;
            foreach (var partChoice in mappingData)
            {
                // Each group yields a manufacturer column and a part-number column inside its own
                // band. The configuration header spells out the part-choice number, because the
                // short headers repeat across groups.
                yield return CreateColumn(partChoice.ManufacturerFieldName, "Manufacturer", viewId, $"Manufacturer (Part Choice {partChoiceNumber})").GrouppedWithin(partChoice.GroupDisplayName).WithVisibleIndex(++lastIndex);
                yield return CreateColumn(partChoice.PartNumberFieldName, "Part Number", viewId, $"Part Number (Part Choice {partChoiceNumber})").GrouppedWithin(partChoice.GroupDisplayName).WithVisibleIndex(++lastIndex);
                partChoiceNumber++;
            }
        }

        private ColumnViewModel CreateColumn(string fieldName, string header, string viewId, string headerForConfig = "")
        {
            return ColumnViewModel.Create(fieldName, header, columnSettingsStore, viewId, headerForConfig);
        }

        /// <summary>
        /// Lazily yields one ComponentViewModel per data row. The loaded data table stays open
        /// until enumeration ends and is disposed afterwards.
        /// </summary>
        private IEnumerable<ComponentViewModel> GetComponentsData(TableMappingData tableData, List<PartChoiceColumnGroupData> partChoiceGroups, CancellationToken cancellationToken)
        {
            using (var dataTable = tableData.DataLoader.LoadData(tableData.MappedColumnNames))
            {
                var loopIterationCounter = 0;
                var dataFieldsMap = new Dictionary<string, string>();
                foreach (var row in dataTable.Rows)
                {
                    // Tables without a component type are shown as "None".
                    var viewModel = new ComponentViewModel(tableData.ComponentType ?? "None", tableData.FolderPath);

                    // Reused for each row, and it holds every loaded column, mapped or not, so
                    // part-choice columns can be found by name afterwards.
                    dataFieldsMap.Clear();
                    for (var i = 0; i < dataTable.ColumnNames.Count; i++)
                    {
                        var value = Convert.ToString(row[i], CultureInfo.InvariantCulture);
                        var columnName = dataTable.ColumnNames[i];
                        dataFieldsMap[columnName] = value;
                        if (tableData.ColumnNameToParameterMapping.TryGetValue(columnName, out var mappings))
                        {
                            foreach (var mapping in mappings)
                            {
                                var convertedValue = value;
                                // Empty values count as valid without conversion. Otherwise a
                                // value that fails conversion is kept raw and flagged invalid,
                                // which ValidateCellCommandExecute later reports on the cell.
                                var isValid = string.IsNullOrEmpty(value) || parameterValueConvertor.TryConvert(value, mapping.DataTypeGuid, out convertedValue, out _);
                                var valueModel = new ComponentParameterValue(mapping.ParameterName, isValid ? convertedValue : value, isValid);
                                viewModel.AddParameterValue(valueModel);
                            }
                        }
                    }

                    // The n-th part-choice mapping of this table fills the n-th group. Groups were
                    // sized from the largest table, so the index stays in range. Missing columns
                    // become empty strings marked valid.
                    var partChoiceIndex = 0;
                    foreach (var partChoice in tableData.PartChoiceMappings)
                    {
                        var partChoiceData = partChoiceGroups[partChoiceIndex++];
                        if (!dataFieldsMap.TryGetValue(partChoice.ManufacturerColumnName, out var manufacturerValue))
                        {
                            manufacturerValue = string.Empty;
                        }
                        var manufacturerValueModel = new ComponentParameterValue(partChoiceData.ManufacturerFieldName, manufacturerValue, true);
                        viewModel.AddParameterValue(manufacturerValueModel);

                        if (!dataFieldsMap.TryGetValue(partChoice.PartNumberColumnName, out var partNumberValue))
                        {
                            partNumberValue = string.Empty;
                        }
                        var partNumberValueModel = new ComponentParameterValue(partChoiceData.PartNumberFieldName, partNumberValue, true);
                        viewModel.AddParameterValue(partNumberValueModel);
                    }

                    // Cancellation is checked once every 100 rows rather than on every row.
                    if (++loopIterationCounter == 100)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        loopIterationCounter = 0;
                    }

                    yield return viewModel;
                }
            }
        }

        #endregion

        /// <summary>
        /// Raises IsLoading only when the count actually changes.
        /// </summary>
        private int LoadingTasksCount
        {
            get => loadingTasksCount;
            set
            {
                if (value == loadingTasksCount)
                {
                    return;
                }

                loadingTasksCount = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        #region CommandHandlers

        /// <summary>
        /// Only requests that read a cell value are handled; the preview never accepts values
        /// written back.
        /// </summary>
        private bool UnboundDataCommandCanExecute(UnboundDataEventArgs args)
        {
            return args.IsGetData;
        }

        private void OnConfigurationChanged(object sender, EventArgs e)
        {
            refreshComponents.Schedule();
        }

        /// <summary>
        /// Answers the grid's unbound cells: the two configuration field names map to the row's
        /// component type and folder, and every other field is looked up among the row's parameter
        /// values.
        /// </summary>
        private void UnboundDataCommandExecute(UnboundDataEventArgs args)
        {
            args.Value = args.FieldName switch
            {
                ComponentTypeFieldName => args.Component.ComponentType,
                FolderFieldName => args.Component.FolderPath,
                _ => args.Component.GetValue(args.FieldName),
            };
        }
        
        /// <summary>
        /// Builds editable copies of all columns, shows the dialog, then writes each copy's
        /// VisibleIndex and Visible back to the matching column by field name.
        /// </summary>
        private void SelectColumnsExecute()
        {
            var displayColumns = ColumnGroups.SelectMany(band => band.Columns).Select(col => new ColumnVisibilityViewModel
            {
                FieldName = col.FieldName,
                Header = col.HeaderForConfig,
                VisibleIndex = col.VisibleIndex,
                Visible = col.IsVisible,
            }).ToList();

            ServiceLocator.DialogManager.DisplaySelectColumnsDialog(displayColumns);

            // Applied in ascending visible index, so columns receive their new positions in
            // display order.
            foreach (var displayColumn in displayColumns.OrderBy(col => col.VisibleIndex))
            {
                var column = ColumnGroups.SelectMany(band => band.Columns).FirstOrDefault(col => col.FieldName == displayColumn.FieldName);
                if (column is not null)
                {
                    column.VisibleIndex = displayColumn.VisibleIndex;
                    column.IsVisible = displayColumn.Visible;
                }
            }

            // A band's visibility depends on its columns, so each band is told to re-read it after
            // its columns change.
            foreach(var band in ColumnGroups)
            {
                band.RaisePropertyChanged(nameof(band.IsVisible));
            }
        }

        /// <summary>
        /// Only cells whose row is a ComponentViewModel holding a value for that field are
        /// validated; their validity comes from the conversion done at load time.
        /// </summary>
        private void ValidateCellCommandExecute(GridCellValidationEventArgs args)
        {
            if (args.Cell.Row is ComponentViewModel rowData && rowData.Values.TryGetValue(args.Cell.Property, out var value))
            {
                args.IsValid = value.IsValid;
                args.ErrorContent = LocalizedStrings.ComponentsPreview_Error_InvalidParameterValue;
            }
        }

        /// <summary>
        /// Clears both rows and columns, which makes HasContent false.
        /// </summary>
        private void ResetData()
        {
            ComponentViewModels = Array.Empty<ComponentViewModel>();
            ColumnGroups.Clear();
        }

        #endregion
    }
}
