/*
 * Shows the entities of one type from an extensible library data source in a DevExpress grid,
 * building columns from the type's metadata and saved column settings, and rows from the source's
 * entities. Dependency properties supply the source, the type id, the settings key and the
 * providers. A TypeId change runs UpdateFromSource, which rebuilds settings, then columns, then
 * rows inside one grid update scope; that scope suspends grid data updates and afterwards restores
 * the current column, current row and selection by property name and entity id. Selection and the
 * current cell are held both as ids and as row or column objects, and the change handlers mirror
 * each form into the other. Routed commands add, edit, delete and commit entities; added and
 * edited rows reach the source when the inline form closes successfully.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.ExtensibleLibraries.DataSource.Messages;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Settings;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Controls;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.Infrastructure.Wpf.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>
    /// Declares a GridControl template part; OnApplyTemplate fetches the grid by the value of the
    /// GrigPartName constant and hooks all grid and view events from it.
    /// </summary>
    [TemplatePart(Name = nameof(GrigPartName), Type = typeof(GridControl))]
    public class EntityGrid : DIControl, IStateManager
    {
        /// <summary>
        /// State handed to the undo recorder. It holds ids and a property name, not row or column
        /// objects, because rows can be disposed and recreated on reload and old references would
        /// no longer point at grid rows.
        /// </summary>
        private class EntityGridState
        {
            public Guid[] SelectedEntityIds { get; set; }
            
            public Guid? CurrentEntityId { get; set; }
            
            public string CurrentPropertyName { get; set; }
        }
        
        /// <summary>
        /// Carries the current property name, current entity id and selected ids that
        /// onInitializeScope saves when a grid update scope starts, so that onEndScope can look
        /// them up again in the refreshed grid.
        /// </summary>
        private class GridUpdateScope : NestedScope
        {
            public string CurrentPropertyName { get; set; }
            
            public Guid? CurrentEntityId { get; set; }
            
            public Guid[] SelectedEntityIds { get; set; }
        }
        
        
        public const string GrigPartName = "PART_Grid";
        public static readonly DependencyProperty DataSourceProperty;
        public static readonly DependencyProperty DefaultSourceNameProperty;
        public static readonly DependencyProperty TypeIdProperty;
        public static readonly DependencyProperty SettingsKeyProperty;
        public static readonly DependencyProperty SettingsIdProviderProperty;
        public static readonly DependencyProperty AttachedPropertiesProviderProperty;
        public static readonly DependencyProperty PropertyVisualMetadataProviderProperty;
        public static readonly DependencyProperty ColumnsProviderProperty;
        public static readonly DependencyProperty EntityLibraryUIProviderProperty;
        public static readonly DependencyProperty ShowBorderProperty;
        public static readonly DependencyProperty ColumnStyleProperty;
        public static readonly DependencyProperty ColumnTemplateSelectorProperty;
        public static readonly DependencyProperty CellTemplateSelectorProperty;
        public static readonly DependencyProperty RowStyleProperty;
        public static readonly DependencyProperty RowTemplateSelectorProperty;
        public static readonly DependencyProperty SelectedEntityIdProperty;
        public static readonly DependencyProperty SelectedEntityIdsProperty;
        public static readonly DependencyProperty SelectedRowProperty;
        public static readonly DependencyProperty SelectedRowsProperty;
        public static readonly DependencyProperty CurrentEntityIdProperty;
        public static readonly DependencyProperty CurrentRowProperty;
        public static readonly DependencyProperty CurrentPropertyNameProperty;
        public static readonly DependencyProperty CurrentColumnProperty;
        /// <summary>
        /// IsEditMode and IsNotEditMode can only be set inside the class, and each one's change
        /// callback writes the negation into the other, so the two always stay opposite.
        /// </summary>
        private static readonly DependencyPropertyKey isEditModePropertyKey;
        public static readonly DependencyProperty IsEditModeProperty;
        private static readonly DependencyPropertyKey isNotEditModePropertyKey;
        public static readonly DependencyProperty IsNotEditModeProperty;
        private static readonly DependencyPropertyKey columnsPropertyKey;
        public static readonly DependencyProperty ColumnsProperty;
        private static readonly DependencyPropertyKey rowsPropertyKey;
        public static readonly DependencyProperty RowsProperty;
        public static readonly RoutedCommand AddEntityCommand;
        public static readonly RoutedCommand EditEntityCommand;
        public static readonly RoutedCommand DeleteEntityCommand;
        public static readonly RoutedCommand CommitChangesCommand;
        /// <summary>
        /// Handed to ColumnsProvider.GetColumns on every column rebuild, together with the saved
        /// column settings.
        /// </summary>
        private IDefaultColumnSettingsFactory DefaultColumnSettingsFactory { get; } = new DefaultColumnSettingsFactory();
        /// <summary>
        /// Set when a new row is added, so OnGridCustomColumnSort reports every pair of values as
        /// equal while the row is edited. It is cleared again when the edit form closes.
        /// </summary>
        private bool preventSorting;
        /// <summary>
        /// True until the first EndSorting after start, which then selects the first row.
        /// OnStopRunning resets it, so a later run selects its first row again.
        /// </summary>
        private bool firstSorting = true;
        /// <summary>
        /// The row under the edit form, captured when the form shows or opens. The inline-form
        /// close handler adds it to the source or updates it there, and the edit-form close handler
        /// removes it if it is still new and then refocuses it.
        /// </summary>
        private EntityGridRow currentlyEditingRow;
        /// <summary>
        /// Navigation style in effect before the edit form opened; it is restored when the form
        /// closes.
        /// </summary>
        private GridViewNavigationStyle prevNavigationStyle;
        /// <summary>
        /// True while columns are rebuilt from the source, so the VisibleColumns notifications the
        /// rebuild causes are not written back into the column settings as if the user had moved
        /// columns.
        /// </summary>
        private bool preventUpdateColumnVisualIndices;
        
        /// <summary>
        /// Shared callback for the properties that decide where data, settings and columns come
        /// from; it hands the change to the base class's instance method.
        /// </summary>
        private static void OnEnvironmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnEnvironmentChanged();
        }
        
        /// <summary>
        /// A TypeId change runs a full UpdateFromSource, reloading settings, columns and rows for
        /// the new type.
        /// </summary>
        private static void OnTypeIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnTypeIdChanged((Guid)e.OldValue, (Guid)e.NewValue);
        }
        
        /// <summary>
        /// This callback and the ones below only cast the sender and the values and forward them to
        /// the instance handlers. Those handlers keep each id property and its row or column
        /// counterpart in step.
        /// </summary>
        private static void OnSelectedEntityIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnSelectedEntityIdChanged((Guid?)e.OldValue, (Guid?)e.NewValue);
        }
        
        private static void OnSelectedEntityIdsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnSelectedEntityIdsChanged((Guid[])e.OldValue, (Guid[])e.NewValue);
        }
        
        private static void OnSelectedRowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnSelectedRowChanged((EntityGridRow)e.OldValue, (EntityGridRow)e.NewValue);
        }
        
        private static void OnSelectedRowsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnSelectedRowsChanged((IList)e.OldValue, (IList)e.NewValue);
        }
        
        private static void OnCurrentEntityIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnCurrentEntityIdChanged((Guid?)e.OldValue, (Guid?)e.NewValue);
        }
        
        private static void OnCurrentRowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnCurrentRowChanged((EntityGridRow)e.OldValue, (EntityGridRow)e.NewValue);
        }
        
        private static void OnCurrentPropertyNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnCurrentPropertyNameChanged((string)e.OldValue, (string)e.NewValue);
        }
        
        private static void OnCurrentColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (EntityGrid)d;
            grid.OnCurrentColumnChanged((ColumnBase)e.OldValue, (ColumnBase)e.NewValue);
        }
        
        /// <summary>
        /// Writes the negation into IsNotEditMode. The reverse callback then receives the value it
        /// already holds, sees no change and does not recurse.
        /// </summary>
        private static void OnIsEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(isNotEditModePropertyKey, !(bool)e.NewValue);
        }
        
        /// <summary>
        /// Mirror of OnIsEditModeChanged for the inverse flag, so setting either flag updates the
        /// other.
        /// </summary>
        private static void OnIsNotEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(isEditModePropertyKey, !(bool)e.NewValue);
        }
        
        /// <summary>
        /// Registers every dependency property, the read-only keys for edit mode, columns and rows,
        /// the four routed commands and the default style key. The source and provider properties
        /// all share OnEnvironmentChanged. TypeId defaults to Guid.Empty, which SettingsSectionId
        /// treats as having no settings section.
        /// </summary>
        static EntityGrid()
        {
            DataSourceProperty = DependencyProperty.Register("DataSource", typeof(IExtensibleLibraryDataSource), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            DefaultSourceNameProperty = DependencyProperty.Register("DefaultSourceName", typeof(string), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            TypeIdProperty = DependencyProperty.Register("TypeId", typeof(Guid), typeof(EntityGrid),
                new PropertyMetadata(Guid.Empty, OnTypeIdChanged));
            SettingsKeyProperty = DependencyProperty.Register("SettingsKey", typeof(string), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            SettingsIdProviderProperty = DependencyProperty.Register("SettingsIdProvider", typeof(IEntityGridSettingsIdProvider), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            AttachedPropertiesProviderProperty = DependencyProperty.Register("AttachedPropertiesProvider", typeof(IAttachedPropertiesProvider), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            PropertyVisualMetadataProviderProperty = DependencyProperty.Register("PropertyVisualMetadataProvider", typeof(IPropertyVisualMetadataProvider), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            ColumnsProviderProperty = DependencyProperty.Register("ColumnsProvider", typeof(IColumnsProvider), typeof(EntityGrid),
                new PropertyMetadata(null, OnEnvironmentChanged));
            // Registered with no metadata and no callback, so replacing the UI provider does not
            // trigger any reload.
            EntityLibraryUIProviderProperty = DependencyProperty.Register("EntityLibraryUIProvider", typeof(IEntityLibraryUIProvider), typeof(EntityGrid));
            ShowBorderProperty = DependencyProperty.Register("ShowBorder", typeof(bool), typeof(EntityGrid),
                new PropertyMetadata(true));
            ColumnStyleProperty = DependencyProperty.Register("ColumnStyle", typeof(Style), typeof(EntityGrid),
                new PropertyMetadata(null));
            ColumnTemplateSelectorProperty = DependencyProperty.Register("ColumnTemplateSelector", typeof(DataTemplateSelector), typeof(EntityGrid),
                new PropertyMetadata(null));
            CellTemplateSelectorProperty = DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector), typeof(EntityGrid),
                new PropertyMetadata(null));
            RowStyleProperty = DependencyProperty.Register("RowStyle", typeof(Style), typeof(EntityGrid),
                new PropertyMetadata(null));
            RowTemplateSelectorProperty = DependencyProperty.Register("RowTemplateSelector", typeof(DataTemplateSelector), typeof(EntityGrid),
                new PropertyMetadata(null));
            SelectedEntityIdProperty = DependencyProperty.Register("SelectedEntityId", typeof(Guid?), typeof(EntityGrid),
                new PropertyMetadata(null, OnSelectedEntityIdChanged));
            SelectedEntityIdsProperty = DependencyProperty.Register("SelectedEntityIds", typeof(Guid[]), typeof(EntityGrid),
                new PropertyMetadata(null, OnSelectedEntityIdsChanged));
            SelectedRowProperty = DependencyProperty.Register("SelectedRow", typeof(EntityGridRow), typeof(EntityGrid),
                new PropertyMetadata(null, OnSelectedRowChanged));
            SelectedRowsProperty = DependencyProperty.Register("SelectedRows", typeof(IList), typeof(EntityGrid),
                new PropertyMetadata(null, OnSelectedRowsChanged));
            CurrentEntityIdProperty = DependencyProperty.Register("CurrentEntityId", typeof(Guid?), typeof(EntityGrid),
                new PropertyMetadata(null, OnCurrentEntityIdChanged));
            CurrentRowProperty = DependencyProperty.Register("CurrentRow", typeof(EntityGridRow), typeof(EntityGrid),
                new PropertyMetadata(null, OnCurrentRowChanged));
            CurrentPropertyNameProperty = DependencyProperty.Register("CurrentPropertyName", typeof(string), typeof(EntityGrid),
                new PropertyMetadata(null, OnCurrentPropertyNameChanged));
            CurrentColumnProperty = DependencyProperty.Register("CurrentColumn", typeof(ColumnBase), typeof(EntityGrid),
                new PropertyMetadata(null, OnCurrentColumnChanged));
            // IsEditMode starts false and IsNotEditMode starts true, which matches the rule that
            // the pair stays opposite.
            isEditModePropertyKey = DependencyProperty.RegisterReadOnly("IsEditMode", typeof(bool), typeof(EntityGrid),
                new PropertyMetadata(false, OnIsEditModeChanged));
            IsEditModeProperty = isEditModePropertyKey.DependencyProperty;
            isNotEditModePropertyKey = DependencyProperty.RegisterReadOnly("IsNotEditMode", typeof(bool), typeof(EntityGrid),
                new PropertyMetadata(true, OnIsNotEditModeChanged));
            IsNotEditModeProperty = isNotEditModePropertyKey.DependencyProperty;
            columnsPropertyKey = DependencyProperty.RegisterReadOnly("Columns", typeof(ObservableCollection<EntityGridColumn>), typeof(EntityGrid),
                new PropertyMetadata(null));
            ColumnsProperty = columnsPropertyKey.DependencyProperty;
            rowsPropertyKey = DependencyProperty.RegisterReadOnly("Rows", typeof(ObservableCollection<EntityGridRow>), typeof(EntityGrid),
                new PropertyMetadata(null));
            RowsProperty = rowsPropertyKey.DependencyProperty;
            AddEntityCommand = new RoutedCommand("AddEntity", typeof(EntityGrid));
            EditEntityCommand = new RoutedCommand("EditEntity", typeof(EntityGrid));
            DeleteEntityCommand = new RoutedCommand("DeleteEntity", typeof(EntityGrid));
            CommitChangesCommand = new RoutedCommand("CommitChanges", typeof(EntityGrid));
            // Points the default style key at EntityGrid, so the theme style for this type
            // supplies the template that contains the grid part.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EntityGrid),
                new FrameworkPropertyMetadata(typeof(EntityGrid)));
        }
        
        /// <summary>
        /// Sets the mapper and empty column and row lists, creates the grid update scope manager,
        /// binds the four routed commands to this control, and hooks window closing and the mouse
        /// wheel.
        /// </summary>
        public EntityGrid() : base()
        {
            Mapper = EntityGridConfiguration.Mapper;
            Columns = new ObservableList<EntityGridColumn>();
            Rows = new ObservableList<EntityGridRow>();
            // Batches changes to the grid. Initializing a scope saves the current property, the
            // current entity and the selection, then calls BeginDataUpdate. Ending a scope calls
            // EndDataUpdate and reapplies the saved values, so the cursor and selection survive a
            // reload by id even when the row objects are replaced.
            GridUpdateManager = new NestedScopeManager<GridUpdateScope>(
                onEndScope: scope =>
                {
                    // EndDataUpdate runs first so the grid holds its refreshed rows and columns
                    // before the saved cursor and selection are looked up in them.
                    Grid.EndDataUpdate();
                    // Each setter has a fallback when the saved name or ids no longer match: the
                    // first grid column, the row at handle 0, and that row as the only selection.
                    SetCurrentColumnByProperyNameOrDefault(scope.CurrentPropertyName);
                    SetCurrentRowByEntityIdOrDefault(scope.CurrentEntityId);
                    SetSelectedRowsByEntityIdsOrDefault(scope.SelectedEntityIds);
                },
                onInitializeScope: scope =>
                {
                    // The values are read before BeginDataUpdate, while they still describe the
                    // grid as it was before the change.
                    scope.CurrentPropertyName = CurrentPropertyName;
                    scope.CurrentEntityId = CurrentEntityId;
                    scope.SelectedEntityIds = SelectedEntityIds;
                    Grid.BeginDataUpdate();
                }
            );
            CommandBindings.Add(new CommandBinding(AddEntityCommand, AddEntityExecuted, AddEntityCanExecute));
            CommandBindings.Add(new CommandBinding(EditEntityCommand, EditEntityExecuted, EditEntityCanExecute));
            CommandBindings.Add(new CommandBinding(DeleteEntityCommand, DeleteEntityExecuted, DeleteEntityCanExecute));
            CommandBindings.Add(new CommandBinding(CommitChangesCommand, CommitChangesExecuted, CommitChangesCanExecute));
            // Catches the routed window-closing event so unsaved entity changes can be saved,
            // discarded or cause the close to be cancelled.
            AddHandler(WindowEvents.WindowClosingEvent, new WindowClosingEventHandler(OnWindowClosing));
            // Mouse wheel preview handler that turns Ctrl plus the wheel into horizontal
            // scrolling.
            PreviewMouseWheel += GridOnPreviewMouseWheel;
        }
        
        protected override Type RequiredSettingsType => typeof(GridSettings);
        
        /// <summary>
        /// Casts the base settings object; the overrides of RequiredSettingsType and
        /// CreateDefaultSettings declare and create GridSettings.
        /// </summary>
        public GridSettings Settings => (GridSettings)base.Settings;
        
        
        protected override object CreateDefaultSettings()
        {
            return new GridSettings();
        }
        
        /// <summary>
        /// Returns null while TypeId is Guid.Empty or no SettingsIdProvider is set. Otherwise the
        /// provider derives the section from SettingsKey and TypeId, so each type shown under one
        /// key has its own section. Example: an empty TypeId gives null even when a provider is
        /// present.
        /// </summary>
        protected override SettingsSectionId? SettingsSectionId =>
            TypeId.Equals(Guid.Empty) is false
                ? SettingsIdProvider?.GetGridSettingsSectionId(SettingsKey, TypeId)
                : null;
    
        /// <summary>
        /// Builds the settings change tracker over Settings and adds the values of the
        /// ColumnSettings dictionary as a tracked path.
        /// </summary>
        protected override ObjectGraphTracker CreateSettingsTracker()
        {
            return ObjectGraphTracker.Create<GridSettings>(Settings, new Expression<Func<GridSettings, object>>[]
            {
                gs => gs.ColumnSettings.Select(cs => cs.Value)
            });
        }
        
        /// <summary>
        /// Raised after a column rebuild only when the synchronization of Columns reports a change.
        /// </summary>
        public event EventHandler ColumnsChanged;
        
        /// <summary>
        /// Raised through OnBeforeCommit just before the commit command saves changes.
        /// </summary>
        public event EventHandler BeforeCommit;
        
        /// <summary>
        /// Marked for injection by the base control. While it is null,
        /// CheckDependenciesSatisfiedCore returns false.
        /// </summary>
        [DependencyInjection(true)]
        public IExtensibleLibraryDataSource DataSource
        {
            get { return (IExtensibleLibraryDataSource)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }
        
        public string DefaultSourceName
        {
            get { return (string)GetValue(DefaultSourceNameProperty); }
            set { SetValue(DefaultSourceNameProperty, value); }
        }
        
        public Guid TypeId
        {
            get { return (Guid)GetValue(TypeIdProperty); }
            set { SetValue(TypeIdProperty, value); }
        }
        
        public string SettingsKey
        {
            get { return (string)GetValue(SettingsKeyProperty); }
            set { SetValue(SettingsKeyProperty, value); }
        }
        
        public IEntityGridSettingsIdProvider SettingsIdProvider
        {
            get { return (IEntityGridSettingsIdProvider)GetValue(SettingsIdProviderProperty); }
            set { SetValue(SettingsIdProviderProperty, value); }
        }
        
        public IAttachedPropertiesProvider AttachedPropertiesProvider
        {
            get { return (IAttachedPropertiesProvider)GetValue(AttachedPropertiesProviderProperty); }
            set { SetValue(AttachedPropertiesProviderProperty, value); }
        }
        
        public IPropertyVisualMetadataProvider PropertyVisualMetadataProvider
        {
            get { return (IPropertyVisualMetadataProvider)GetValue(PropertyVisualMetadataProviderProperty); }
            set { SetValue(PropertyVisualMetadataProviderProperty, value); }
        }
        
        public IColumnsProvider ColumnsProvider
        {
            get { return (IColumnsProvider)GetValue(ColumnsProviderProperty); }
            set { SetValue(ColumnsProviderProperty, value); }
        }
        
        public IEntityLibraryUIProvider EntityLibraryUIProvider
        {
            get { return (IEntityLibraryUIProvider)GetValue(EntityLibraryUIProviderProperty); }
            set { SetValue(EntityLibraryUIProviderProperty, value); }
        }
        
        public bool ShowBorder
        {
            get { return (bool)GetValue(ShowBorderProperty); }
            set { SetValue(ShowBorderProperty, value); }
        }
        
        public Style ColumnStyle
        {
            get { return (Style)GetValue(ColumnStyleProperty); }
            set { SetValue(ColumnStyleProperty, value); }
        }
        
        public DataTemplateSelector ColumnTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(ColumnTemplateSelectorProperty); }
            set { SetValue(ColumnTemplateSelectorProperty, value); }
        }
        
        public DataTemplateSelector CellTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
            set { SetValue(CellTemplateSelectorProperty, value); }
        }
        
        public Style RowStyle
        {
            get { return (Style)GetValue(RowStyleProperty); }
            set { SetValue(RowStyleProperty, value); }
        }
        
        public DataTemplateSelector RowTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(RowTemplateSelectorProperty); }
            set { SetValue(RowTemplateSelectorProperty, value); }
        }
        
        /// <summary>
        /// The primary selected entity. The handlers keep it either null or a member of
        /// SelectedEntityIds, and choose the first id when the current one drops out.
        /// </summary>
        public Guid? SelectedEntityId
        {
            get { return (Guid?)GetValue(SelectedEntityIdProperty); }
            set { SetValue(SelectedEntityIdProperty, value); }
        }
        
        /// <summary>
        /// Ids of all selected entities, kept in step with SelectedEntityId and SelectedRows by the
        /// change handlers. A null array and an empty array both mean no selection.
        /// </summary>
        public Guid[] SelectedEntityIds
        {
            get { return (Guid[])GetValue(SelectedEntityIdsProperty); }
            set { SetValue(SelectedEntityIdsProperty, value); }
        }
        
        /// <summary>
        /// Selected row objects. When set from OnSelectedRowChanged it is the grid's own
        /// SelectedItems list; otherwise the handlers assign a new list.
        /// </summary>
        public IList SelectedRows
        {
            get { return (IList)GetValue(SelectedRowsProperty); }
            set { SetValue(SelectedRowsProperty, value); }
        }
        
        public EntityGridRow SelectedRow
        {
            get { return (EntityGridRow)GetValue(SelectedRowProperty); }
            set { SetValue(SelectedRowProperty, value); }
        }
        
        /// <summary>
        /// Entity id of the focused row; setting it resolves CurrentRow among the loaded rows.
        /// </summary>
        public Guid? CurrentEntityId
        {
            get { return (Guid?)GetValue(CurrentEntityIdProperty); }
            set { SetValue(CurrentEntityIdProperty, value); }
        }
        
        public EntityGridRow CurrentRow
        {
            get { return (EntityGridRow)GetValue(CurrentRowProperty); }
            set { SetValue(CurrentRowProperty, value); }
        }
        
        /// <summary>
        /// Property name of the focused column; setting it resolves CurrentColumn among the grid's
        /// columns.
        /// </summary>
        public string CurrentPropertyName
        {
            get { return (string)GetValue(CurrentPropertyNameProperty); }
            set { SetValue(CurrentPropertyNameProperty, value); }
        }
        
        public ColumnBase CurrentColumn
        {
            get { return (ColumnBase)GetValue(CurrentColumnProperty); }
            set { SetValue(CurrentColumnProperty, value); }
        }
        
        /// <summary>
        /// True from the moment the edit form shows until it closes.
        /// </summary>
        public bool IsEditMode
        {
            get { return (bool)GetValue(IsEditModeProperty); }
            private set { SetValue(isEditModePropertyKey, value); }
        }
        
        public bool IsNotEditMode
        {
            get { return (bool)GetValue(IsNotEditModeProperty); }
            private set { SetValue(isNotEditModePropertyKey, value); }
        }
        
        public ObservableList<EntityGridColumn> Columns
        {
            get { return (ObservableList<EntityGridColumn>)GetValue(ColumnsProperty); }
            private set { SetValue(columnsPropertyKey, value); }
        }
        
        public ObservableList<EntityGridRow> Rows
        {
            get { return (ObservableList<EntityGridRow>)GetValue(RowsProperty); }
            private set { SetValue(rowsPropertyKey, value); }
        }
        
        /// <summary>
        /// Taken from the shared EntityGridConfiguration when the control is constructed.
        /// </summary>
        public IMapper Mapper { get; }
        
        /// <summary>
        /// Metadata for TypeId from the last column rebuild. It is null when the source knows no
        /// such type, and then no entities are requested for rows.
        /// </summary>
        protected ITypeMetadata Type { get; private set; }
        
        /// <summary>
        /// Column descriptions from the last rebuild, keyed by property name and including hidden
        /// columns. Only the visible ones become Columns.
        /// </summary>
        public IReadOnlyHashedList<string, IColumnInfo> ColumnsInfo { get; private set; }
        
        private NestedScopeManager<GridUpdateScope> GridUpdateManager { get; }
        
        /// <summary>
        /// The template part, which stays null until OnApplyTemplate finds it. A missing grid keeps
        /// CheckDependenciesSatisfiedCore false.
        /// </summary>
        protected GridControl Grid { get; private set; }
        
        protected TableView TableView { get; private set; }
        
        /// <summary>
        /// The view cast to the extended table view. The edit-form and focused-row events are
        /// hooked only when the view is one.
        /// </summary>
        protected TableViewEx TableViewEx { get; private set; }
        
        private DependencyPropertyChangeNotifier VisibleColumnsChangedNotifier { get; set; }
        
        
        /// <summary>
        /// Looks up the grid part and its view, then subscribes to the events for sorting,
        /// filtering, clipboard, editing, validation, width tracking and column order. Each group
        /// of subscriptions runs only when its part exists, so a template without a TableViewEx
        /// works without the edit-form handling.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Grid = GetTemplateChild(GrigPartName) as GridControl;
            TableView = Grid?.View as TableView;
            TableViewEx = TableView as TableViewEx;
            if (Grid != null)
            {
                Grid.CustomColumnSort += OnGridCustomColumnSort;
                Grid.CustomRowFilter += OnGridCustomRowFilter;
                Grid.EndSorting += OnGridEndSorting;
                Grid.LayoutUpdated += OnGridLayoutUpdated;
                Grid.CopyingToClipboard += OnGridCopyingToClipboard;
                Grid.PastingFromClipboard += OnGridPastingFromClipboard;
                Grid.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, PasteExecute, CanPasteExecute));
            }
            if (TableView != null)
            {
                TableView.ShowingEditor += OnTableViewShowingEditor;
                TableView.ValidateCell += OnTableViewValidateCell;
                TableView.ValidateRow += OnTableViewValidateRow;
                TableView.InvalidRowException += OnTableViewInvalidRowException;
                TableView.RowUpdated += OnTableViewRowUpdated;
                // Registered with handledEventsToo set to true, so mouse-up events the grid has
                // already handled, such as the end of a column resize, still reach
                // OnTableViewAnyMouseUp.
                TableView.AddHandler(UIElement.MouseUpEvent, new RoutedEventHandler(OnTableViewAnyMouseUp), true);
                // Watches the view's VisibleColumns dependency property, which changes when the
                // user reorders, hides or shows columns.
                VisibleColumnsChangedNotifier = new DependencyPropertyChangeNotifier(TableView, GridViewBase.VisibleColumnsProperty);
                VisibleColumnsChangedNotifier.ValueChanged += OnTableViewVisibleColumnsChanged;
            }
            if (TableViewEx != null)
            {
                TableViewEx.EditFormShowing += OnTableViewEditFormShowing;
                TableViewEx.EditFormOpened += OnTableViewEditFormOpened;
                TableViewEx.EditFormClosed += OnTableViewEditFormClosed;
                TableViewEx.InlineFormClosed += OnTableViewInlineFormClosed;
                TableViewEx.FocusedRowChanging += TableViewEx_FocusedRowChanging;
            }
        }
        
        /// <summary>
        /// Before focus leaves a row, posts any open editor's value so it is validated.
        /// </summary>
        private void TableViewEx_FocusedRowChanging(object sender, CanceledEventArgs e)
        {
            if (TableView.ActiveEditor == null)
            {
                return;
            }
            
            TableView.PostEditor();
            
            // If the cell value is not valid, keep focus on the current cell.
            if (TableView.HasValidationError)
            {
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// While the edit form is visible the event is left unhandled, so the form's own editors
        /// paste normally. Otherwise paste is enabled only when CanPasteFromClipboard finds an
        /// editable cell and non-empty text.
        /// </summary>
        private void CanPasteExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!Grid.View.IsEditFormVisible)
            {
                e.CanExecute = CanPasteFromClipboard(out _);
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Same edit-form check as CanPasteExecute; outside the form the paste goes through
        /// PasteFromClipboard.
        /// </summary>
        private void PasteExecute(object sender, ExecutedRoutedEventArgs e)
        {
            if (!Grid.View.IsEditFormVisible)
            {
                PasteFromClipboard();
                e.Handled = true;
            }
        }
        
        private void OnTypeIdChanged(Guid oldValue, Guid newValue)
        {
            UpdateFromSource();
        }
        
        /// <summary>
        /// Finds the matching loaded row, which is null if the id is not loaded, and makes sure
        /// SelectedEntityIds contains the id. An id already in the array keeps the multi-selection.
        /// Example: with ids [A, B], changing to B keeps [A, B], while changing to C replaces the
        /// array with [C].
        /// </summary>
        protected virtual void OnSelectedEntityIdChanged(Guid? oldValue, Guid? newValue)
        {
            if (newValue.HasValue)
            {
                SelectedRow = Rows.Where(r => r.EntityId.Equals(newValue.Value)).FirstOrDefault();
                if (SelectedEntityIds is null || SelectedEntityIds.Length < 1 || !SelectedEntityIds.Contains(newValue.Value))
                {
                    SelectedEntityIds = new[] { newValue.Value };
                }
            }
            else
            {
                // Clearing the id also clears the id array, but only when it is non-empty. This
                // avoids a needless change that would re-enter the handlers.
                SelectedRow = null;
                if (SelectedEntityIds != null && SelectedEntityIds.Length > 0)
                {
                    SelectedEntityIds = new Guid[0];
                }
                
            }
        }
        
        /// <summary>
        /// Keeps SelectedEntityId on a member of the new array, choosing the first id when the
        /// current one dropped out. SelectedRows is rebuilt in array order, skipping ids with no
        /// loaded row, and is reassigned only when the row sequence differs, which stops the
        /// mirrored handlers from bouncing values back and forth.
        /// </summary>
        protected virtual void OnSelectedEntityIdsChanged(Guid[] oldValue, Guid[] newValue)
        {
            if (newValue != null && newValue.Length > 0)
            {
                if (!SelectedEntityId.HasValue || !newValue.Contains(SelectedEntityId.Value))
                {
                    SelectedEntityId = newValue[0];
                }
                var rows = newValue.Select(id => Rows.Where(r => r.EntityId.Equals(id)).FirstOrDefault()).Where(r => r != null).ToList();
                if (SelectedRows is null || !SelectedRows.Cast<EntityGridRow>().SequenceEqual(rows))
                {
                    SelectedRows = rows;
                }
            }
            else
            {
                // A null or empty array clears the single id and empties a non-empty row list.
                SelectedEntityId = null;
                if (SelectedRows != null && SelectedRows.Count > 0)
                {
                    SelectedRows = new List<EntityGridRow>();
                }
            }
        }
        
        /// <summary>
        /// Sets the id from the new row. A row not already in SelectedRows replaces the list with
        /// the grid's SelectedItems; a cleared row clears the id and empties a non-empty list.
        /// </summary>
        private void OnSelectedRowChanged(EntityGridRow oldValue, EntityGridRow newValue)
        {
            if (newValue != null)
            {
                SelectedEntityId = newValue.EntityId;
                if (SelectedRows is null || !SelectedRows.Contains(newValue))
                {
                    SelectedRows = Grid.SelectedItems;
                }
            }
            else
            {
                SelectedEntityId = null;
                if (SelectedRows != null && SelectedRows.Count > 0)
                {
                    SelectedRows = new List<EntityGridRow>();
                }
            }
        }
        
        private void OnSelectedRowsChanged(IList oldValue, IList newValue)
        {
            // A null list maps to a null id array, which is written directly without comparing
            // sequences.
            Guid[] selectedIdArray = newValue != null ? newValue.OfType<EntityGridRow>().Select(r => r.EntityId).ToArray() : null;
            // The sequence comparison skips the write when the ids are unchanged, so
            // OnSelectedEntityIdsChanged does not rebuild SelectedRows from an equal array.
            if (SelectedEntityIds is null || selectedIdArray is null || !SelectedEntityIds.SequenceEqual(selectedIdArray))
            {
                SelectedEntityIds = selectedIdArray;
            }
        }
        
        /// <summary>
        /// An id with no loaded row gives a null CurrentRow. If that changes CurrentRow to null,
        /// its handler then resets CurrentEntityId to null.
        /// </summary>
        private void OnCurrentEntityIdChanged(Guid? oldValue, Guid? newValue)
        {
            if (newValue.HasValue)
            {
                CurrentRow = Rows.Where(r => r.EntityId.Equals(newValue.Value)).FirstOrDefault();
            }
            else
            {
                CurrentRow = null;
            }
        }
        
        /// <summary>
        /// Null-propagation means clearing the row clears the id as well.
        /// </summary>
        private void OnCurrentRowChanged(EntityGridRow oldValue, EntityGridRow newValue)
        {
            CurrentEntityId = newValue?.EntityId;
        }
        
        /// <summary>
        /// Columns are matched by the PropertyName of the EntityGridColumn in each grid column's
        /// DataContext. A name with no such column gives a null CurrentColumn, which the reverse
        /// handler turns into a null name.
        /// </summary>
        private void OnCurrentPropertyNameChanged(string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(newValue) is false)
            {
                CurrentColumn = Grid.Columns.Where(c => c.DataContext is EntityGridColumn dc && dc.PropertyName == newValue).FirstOrDefault();
            }
            else
            {
                CurrentColumn = null;
            }
        }
        
        /// <summary>
        /// A column whose DataContext is not an EntityGridColumn yields a null property name.
        /// </summary>
        private void OnCurrentColumnChanged(ColumnBase oldValue, ColumnBase newValue)
        {
            CurrentPropertyName = (newValue?.DataContext as EntityGridColumn)?.PropertyName;
        }

        /// <summary>
        /// Listens for aggregated data source change messages. The handler drops any message whose
        /// sender is not this grid's DataSource.
        /// </summary>
        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();
            Messenger.Register<ExtensibleLibrariesDataSourceAggregatedMessage>(this, OnExtensibleLibrariesDataSourceAggregatedMessage);
        }
        
        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();
            Messenger.Unregister<ExtensibleLibrariesDataSourceAggregatedMessage>(this, OnExtensibleLibrariesDataSourceAggregatedMessage);
        }
        
        /// <summary>
        /// Chooses between a full reload and a rows-only reload. Type added, changed, removed or
        /// property-collection messages for any type that counts as TypeId, or metadata changes for
        /// any property of the current Type, require the columns to be rebuilt. Entity added,
        /// removed or retyped messages need only a row resync; for retyping, either the old or the
        /// new type may match. The full reload wins when both apply.
        /// </summary>
        private void OnExtensibleLibrariesDataSourceAggregatedMessage(ExtensibleLibrariesDataSourceAggregatedMessage message)
        {
            if (ReferenceEquals(message.Sender, DataSource) is false)
            {
                return;
            }
            // Because && binds tighter than ||, the final clause is skipped while Type is null and
            // is only evaluated when none of the type messages match.
            bool updateFromSource = message.GetTypeMessages<TypeAddedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId))
                || message.GetTypeMessages<TypeChangedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId))
                || message.GetTypeMessages<TypeRemovedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId))
                || message.GetTypeMessages<TypePropertyCollectionChangedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId))
                || Type != null && Type.Properties.Dictionary.Keys.Any(pid => message.GetPropertyMessages<PropertyMetadataChangedMessage>().ContainsKey(pid));
            
            bool updateRowsFromSource = message.GetEntityMessages<EntityAddedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId))
                || message.GetEntityMessages<EntityRemovedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId))
                || message.GetEntityMessages<EntityTypeChangedMessage>().Any(m => DataSource.IsTypeOfType(m.TypeId, TypeId) || DataSource.IsTypeOfType(m.OldTypeId, TypeId));
            
            if (updateFromSource)
            {
                ClearAndUpdateFromSource();
            }
            else if (updateRowsFromSource)
            {
                UpdateRowsFromSource();
            }
        }
        
        /// <summary>
        /// Adds a data source, a columns provider, the grid part and the table view to the base
        /// requirements before the control counts as ready.
        /// </summary>
        protected override bool CheckDependenciesSatisfiedCore()
        {
            return
                base.CheckDependenciesSatisfiedCore() &&
                DataSource != null &&
                ColumnsProvider != null &&
                Grid != null &&
                TableView != null;
        }
        
        /// <summary>
        /// Registers this grid with the undo recorder, if there is one, so the recorder can ask for
        /// GetState and RestoreState.
        /// </summary>
        protected override void OnStartRunning()
        {
            base.OnStartRunning();
            UndoRecorder?.RegisterStateManager(this);
        }
        
        /// <summary>
        /// Unregisters from the undo recorder and disposes all rows and columns, so a later run
        /// starts empty. It also rearms firstSorting so that run selects its first row after
        /// sorting.
        /// </summary>
        protected override void OnStopRunning()
        {
            base.OnStopRunning();
            UndoRecorder?.UnregisterStateManager(this);
            Rows.ClearAndDispose();
            Columns.ClearAndDispose();
            firstSorting = true;
        }
        
        /// <summary>
        /// A new settings instance can carry different widths, order and visibility, so the columns
        /// are rebuilt from it.
        /// </summary>
        protected override void OnSettingsInstanceChanged()
        {
            base.OnSettingsInstanceChanged();
            UpdateColumnsFromSource();
        }
        
        /// <summary>
        /// All three steps share one grid update scope, so the cursor and selection are restored
        /// only after both columns and rows exist. Settings load first because columns are built
        /// from Settings.ColumnSettings. Columns load before rows because the column rebuild sets
        /// the Type that decides whether any entities are fetched.
        /// </summary>
        protected override void UpdateFromSourceCore()
        {
            base.UpdateFromSourceCore();
            using (GridUpdateManager.NewScope())
            {
                UpdateSettingsFromSource();
                UpdateColumnsFromSource();
                UpdateRowsFromSource();
            }
        }
        
        /// <summary>
        /// Unlike UpdateFromSourceCore, this first disposes all existing rows, so every row is
        /// recreated against the new type metadata instead of being matched by id and kept.
        /// </summary>
        private void ClearAndUpdateFromSource()
        {
            if (IsRunning is false)
            {
                return;
            }
            using (NewUpdateFromSourceScope())
            {
                using (GridUpdateManager.NewScope())
                {
                    Rows.ClearAndDispose();
                    UpdateSettingsFromSource();
                    UpdateColumnsFromSource();
                    UpdateRowsFromSource();
                }
            }
        }
        
        /// <summary>
        /// Reloads Type and asks ColumnsProvider for column descriptions built from the metadata
        /// and the saved settings. It writes each description's settings back into
        /// Settings.ColumnSettings by property name, then syncs Columns with the visible
        /// descriptions. An unknown type gives an empty list keyed by property name.
        /// </summary>
        protected virtual void UpdateColumnsFromSource()
        {
            if (IsRunning is false)
            {
                return;
            }
            // Set before any work and reset in finally, so a rebuild that throws does not leave
            // visible-column tracking switched off.
            preventUpdateColumnVisualIndices = true;
            try
            {
                using (NewUpdateFromSourceScope())
                {
                    Type = DataSource.GetTypeMetadata(TypeId);
                    if (Type == null)
                    {
                        ColumnsInfo = new HashedList<string, IColumnInfo>(ci => ci.PropertyName);
                    }
                    else
                    {
                        ColumnsInfo = ColumnsProvider.GetColumns(
                            DataSource,
                            Type,
                            AttachedPropertiesProvider,
                            PropertyVisualMetadataProvider,
                            Settings.ColumnSettings,
                            DefaultColumnSettingsFactory,
                            DefaultSourceName
                        );
                    }
                    
                    foreach (IColumnInfo columnInfo in ColumnsInfo)
                    {
                        // Settings of hidden columns are stored too, so their width, position and
                        // visibility are kept while they are not shown.
                        Settings.ColumnSettings[columnInfo.PropertyName] = columnInfo.Settings;
                    }
                    
                    using (GridUpdateManager.NewScope())
                    {
                        // The comparer passed here never reports a match, so no existing column
                        // counts as equal to a description and new ones come from CreateColumn.
                        // ColumnsChanged fires only when the sync returns true.
                        if (Columns.SynchronizeVMWith(ColumnsInfo.Where(ci => ci.Settings.IsVisible), (src, dst) => false, CreateColumn))
                        {
                            ColumnsChanged?.Invoke(this, new EventArgs());
                        }
                    }
                }
            }
            finally
            {
                preventUpdateColumnVisualIndices = false;
            }
        }
        
        /// <summary>
        /// Without a Type, an empty sequence is passed to the sync. Otherwise Rows is synced with
        /// GetSourceEntities, using RowEqualityComparer to pair entities with rows and CreateRow
        /// for unpaired entities, and then the OnAfterRowsUpdatedFromSource hook runs, all inside
        /// one grid update scope.
        /// </summary>
        protected void UpdateRowsFromSource()
        {
            if (IsRunning is false)
            {
                return;
            }
            using (NewUpdateFromSourceScope())
            {
                IEnumerable<IEntity> sourceEntities = Type is null ? Array.Empty<IEntity>() : GetSourceEntities();
                using (GridUpdateManager.NewScope())
                {
                    Rows.SynchronizeVMWith(sourceEntities, RowEqualityComparer, CreateRow);
                    OnAfterRowsUpdatedFromSource();
                }
            }
        }
        
        /// <summary>
        /// Hook for derived grids, called inside the grid update scope after the rows have been
        /// synced.
        /// </summary>
        protected virtual void OnAfterRowsUpdatedFromSource()
        {
        }
        
        /// <summary>
        /// Pairs an entity with a row by id, and a row flagged IsNew never pairs. Example: an
        /// entity with id X pairs with a saved row whose EntityId is X, but not with a new row that
        /// has the same id.
        /// </summary>
        protected virtual bool RowEqualityComparer(IEntity entity, EntityGridRow row)
        {
            return !row.IsNew && entity.Id.Equals(row.EntityId);
        }
        
        /// <summary>
        /// Used when a grid update scope ends. With no saved name or no matching column, the first
        /// grid column becomes current, or none when the grid has no columns.
        /// </summary>
        private void SetCurrentColumnByProperyNameOrDefault(string propertyName)
        {
            CurrentColumn = string.IsNullOrEmpty(propertyName) is false
                ? Grid.Columns.Where(c => c.DataContext is EntityGridColumn dc && dc.PropertyName == propertyName).FirstOrDefault()
                : Grid.Columns.FirstOrDefault();
        }
        
        /// <summary>
        /// Falls back to the data row at handle 0, the first row in the grid's current order, when
        /// no id was saved or its row is gone. An empty grid gives null.
        /// </summary>
        private void SetCurrentRowByEntityIdOrDefault(Guid? entityId)
        {
            EntityGridRow row = entityId.HasValue ? Rows.Where(r => r.EntityId.Equals(entityId.Value)).FirstOrDefault() : null;
            if (row != null)
            {
                CurrentRow = row;
            }
            else
            {
                CurrentRow = Grid.GetRow(0) as EntityGridRow;
            }
        }
        
        /// <summary>
        /// Selects every loaded row whose id is in the saved array, in Rows order rather than array
        /// order. If none match, the row at handle 0 is selected; an empty grid gives an empty
        /// list.
        /// </summary>
        private void SetSelectedRowsByEntityIdsOrDefault(Guid[] entityIds)
        {
            List<EntityGridRow> rows = entityIds != null
                ? Rows.Where(r => entityIds.Contains(r.EntityId)).ToList()
                : new List<EntityGridRow>();
            if (rows.Count == 0)
            {
                if (Grid.GetRow(0) is EntityGridRow row)
                {
                    rows.Add(row);
                }
            }
            SelectedRows = rows;
        }
        
        /// <summary>
        /// Overridable factory the column sync uses for each visible column description.
        /// </summary>
        protected virtual EntityGridColumn CreateColumn(IColumnInfo columnInfo)
        {
            return new EntityGridColumn(this, columnInfo);
        }
        
        /// <summary>
        /// Overridable factory the row sync uses for entities that pair with no existing row.
        /// </summary>
        protected virtual EntityGridRow CreateRow(IEntity entity)
        {
            return new EntityGridRow(this, entity);
        }
        
        /// <summary>
        /// Creates an unsaved row of the current Type tied to the named source; AddRow then calls
        /// Initialize on it.
        /// </summary>
        protected virtual EntityGridRow CreateNewRow(string source)
        {
            return new EntityGridRow(this, Type, source);
        }
        
        /// <summary>
        /// Overridable source of the entities shown; by default, the entities of TypeId from
        /// DataSource.
        /// </summary>
        protected virtual IEnumerable<IEntity> GetSourceEntities()
        {
            return DataSource.GetEntitiesOfType(TypeId);
        }
        
        /// <summary>
        /// Falls back to DefaultSourceName, and does nothing when neither a source nor a default is
        /// set. The new row is added with preventSorting set, the layout is forced so the grid has
        /// a row for it, and the edit form opens on it. The entity reaches the source only when the
        /// inline form closes successfully.
        /// </summary>
        private void AddRow(string source = null)
        {
            if (string.IsNullOrEmpty(source))
            {
                source = DefaultSourceName;
            }
            if (string.IsNullOrEmpty(source))
            {
                return;
            }
            EntityGridRow row = CreateNewRow(source);
            row.Initialize();
            preventSorting = true;
            Rows.Add(row);
            UpdateLayout();
            EditRow(row);
        }
        
        /// <summary>
        /// Selects and focuses the row, then forces a layout pass before opening the edit form, so
        /// the form opens on this row.
        /// </summary>
        private void EditRow(EntityGridRow row)
        {
            Grid.SelectedItem = row;
            Grid.CurrentItem = row;
            UpdateLayout();
            TableView.ShowEditForm();
        }
        
        /// <summary>
        /// Runs the removal through UpdateSource with a description chosen by count: the single
        /// text for one row, and the text formatted with the count otherwise. The edit form is
        /// hidden first. Then each row leaves Rows and its entity leaves DataSource inside one
        /// TransactionScope that completes only after the last row.
        /// </summary>
        private void DeleteRows(IReadOnlyCollection<EntityGridRow> rows)
        {
            string confirmation = rows.Count == 1
                ? string.Format(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.UIAction_EntityDeleteSingle)
                : string.Format(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.UIAction_EntityDeleteMany, rows.Count);
            UpdateSource(confirmation, () =>
            {
                TableView.HideEditForm();
                using (var transactionScope = new TransactionScope())
                {
                    foreach (EntityGridRow row in rows)
                    {
                        Rows.Remove(row);
                        DataSource.RemoveEntity(row.EntityId);
                    }
                    transactionScope.Complete();
                }
            });
        }
        
        /// <summary>
        /// Returns false without a data source; otherwise the data source decides.
        /// </summary>
        public bool HaveModifiedProperties()
        {
            if (DataSource == null)
            {
                return false;
            }

            return DataSource.HaveModifiedProperties();
        }
        
        /// <summary>
        /// Before saving entities, moves saved column settings across property renames. For each
        /// renamed property, every type in its type's family that lists the property among its
        /// default properties has its settings section looked up, and column settings under the old
        /// name move to the new name. These updates are committed inside a
        /// SuppressUndoTransactionScope. Without a settings source or id provider, only the entity
        /// commit runs.
        /// </summary>
        private void CommitChanges()
        {
            if (SettingsDataSource != null && SettingsIdProvider != null)
            {
                using (var transactionScope = new SuppressUndoTransactionScope())
                {
                    foreach (KeyValuePair<PropertyId, string> kv in DataSource.GetRenamedProperties())
                    {
                        // A set, so a type reached both directly and as a derived type is
                        // processed only once.
                        var typeMetadataSet = new HashSet<ITypeMetadata>
                        {
                            DataSource.GetTypeMetadata(kv.Key.TypeId)
                        };
                        typeMetadataSet.UnionWith(DataSource.GetDerivedTypes(kv.Key.TypeId));
                        foreach (ITypeMetadata itmd in typeMetadataSet)
                        {
                            // Skips types whose default properties do not include the renamed
                            // property's id.
                            if (itmd.DefaultProperties.All(p => p.Id.Equals(kv.Key) is false))
                            {
                                continue;
                            }
                            var settingsSectionId = SettingsIdProvider.GetGridSettingsSectionId(SettingsKey, itmd.Id);
                            SettingsSection<GridSettings> settingsSection = SettingsDataSource.GetSection<GridSettings>(settingsSectionId);
                            if (settingsSection != null)
                            {
                                ColumnSettings columnSettings = settingsSection.Data.ColumnSettings.GetOrDefault(kv.Key.Name);
                                if (columnSettings != null)
                                {
                                    // Example: renaming Price to Cost removes the Price entry and
                                    // stores the same ColumnSettings under Cost, keeping its width
                                    // and position.
                                    settingsSection.Data.ColumnSettings.Remove(kv.Key.Name);
                                    settingsSection.Data.ColumnSettings[kv.Value] = columnSettings;
                                    SettingsDataSource.UpdateSection(settingsSection);
                                }
                            }
                        }
                    }
                    SettingsDataSource.CommitChanges();
                    transactionScope.Complete();
                }
            }
            // Runs whether or not settings were migrated, and after the settings commit.
            DataSource.CommitChangesToSources();
        }
        
        /// <summary>
        /// Captures the selection and the current cell by ids and property name; the id array
        /// reference is stored as it is.
        /// </summary>
        object IStateManager.GetState() => new EntityGridState
        {
            SelectedEntityIds = SelectedEntityIds,
            CurrentEntityId = CurrentEntityId,
            CurrentPropertyName = CurrentPropertyName
        };
        
        /// <summary>
        /// Ignores any other state type. It writes the ids first, then the current entity, then the
        /// current property. The change handlers resolve these to rows and columns, so ids with no
        /// loaded row leave the row properties null.
        /// </summary>
        void IStateManager.RestoreState(object state)
        {
            if (state is EntityGridState gridState)
            {
                SelectedEntityIds = gridState.SelectedEntityIds;
                CurrentEntityId = gridState.CurrentEntityId;
                CurrentPropertyName = gridState.CurrentPropertyName;
            }
        }
        
        private void AddEntityExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // AddRow returns without adding anything when DefaultSourceName is empty.
                AddRow(DefaultSourceName);
            });
        }
        
        private void AddEntityCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // Adding needs a default source and a known, non-abstract Type. With a null Type
                // the comparison with false fails, so the command stays disabled.
                e.CanExecute = string.IsNullOrEmpty(DefaultSourceName) is false && Type?.IsAbstract is false;
                e.Handled = true;
            });
        }
        
        private void EditEntityExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // Opens the edit form on the focused row.
                EditRow(CurrentRow);
            });
        }
        
        private void EditEntityCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // A null CurrentRow disables editing.
                e.CanExecute = CurrentRow?.CanEdit ?? false;
                e.Handled = true;
            });
        }
        
        private void DeleteEntityExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // The selection is copied to a list first, so DeleteRows works on a fixed set even
                // if removals change SelectedRows.
                var rows = SelectedRows.Cast<EntityGridRow>().ToList();
                string confirmation = rows.Count == 1
                    ? string.Format(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.Confirmation_DeleteSingleEntity)
                    : string.Format(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.Confirmation_DeleteManyEntities, rows.Count);
                // Asks Yes or No with No as the default; only Yes deletes.
                var result = UIService.DialogService.ShowConfirmation(confirmation, DialogButtons.YesNo, DialogButton.No);
                if (result == DialogResult.Yes)
                {
                    DeleteRows(rows);
                }
            });
        }
        
        private void DeleteEntityCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // Enabled only when at least one row is selected and every selected row is
                // deletable. A null SelectedRows makes the comparison false.
                e.CanExecute = SelectedRows?.Count > 0 && SelectedRows.Cast<EntityGridRow>().All(r => r.CanDelete);
                e.Handled = true;
            });
        }
        
        private void CommitChangesExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // BeforeCommit subscribers run before anything is saved.
                OnBeforeCommit();
                CommitChanges();
            });
        }
        
        private void CommitChangesCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                // Enabled only when a data source exists and reports changes.
                e.CanExecute = DataSource?.HasChanges ?? false;
                e.Handled = true;
            });
        }
        
        /// <summary>
        /// With unsaved entity changes, asks Yes, No or Cancel, with Cancel as the default. Yes
        /// commits, Cancel stops the close, and No discards by refreshing the sources. With no
        /// entity changes but pending settings changes, commits silently so layout changes are
        /// kept. When there are no entity changes the choice stays Undefined, so neither of the
        /// later branches runs.
        /// </summary>
        private void OnWindowClosing(object sender, WindowClosingEventArgs e)
        {
            UIService.ExceptionBarrier(() =>
            {
                DialogResult userChoice = DataSource.HasChanges
                    ? UIService.DialogService.ShowConfirmation(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.Confirmation_SaveChangesOnWindowClosing,
                        DialogButtons.YesNoCancel, DialogButton.Cancel)
                    : DialogResult.Undefined;
                if (DataSource.HasChanges && userChoice == DialogResult.Yes ||
                    !DataSource.HasChanges && (SettingsDataSource?.HasChanges ?? false))
                {
                    CommitChanges();
                }
                else if (userChoice == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    e.Handled = true;
                }
                else if (userChoice == DialogResult.No)
                {
                    DataSource.RefreshSources();
                }
            });
        }
        
        /// <summary>
        /// Custom comparison for columns that use custom sorting. While preventSorting is set,
        /// every pair compares equal. Otherwise IComparable values use Comparer.Default and colors
        /// are ordered by a weighted sum of their channels. For other types, Result is left as it
        /// was but the event is still marked handled. An exception leaves the event unhandled.
        /// </summary>
        private void OnGridCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                if (preventSorting)
                {
                    e.Result = 0;
                }
                else
                {
                    // The non-null value picks the comparison, so null can be compared with a
                    // value. When both values are null, Result stays unset.
                    Type type = e.Value1?.GetType() ?? e.Value2?.GetType();
                    if (type != null)
                    {
                        if (typeof(IComparable).IsAssignableFrom(type))
                        {
                            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
                        }
                        else if (type == typeof(Color))
                        {
                            // A non-color value, such as null, compares as a default Color with
                            // every channel zero.
                            var c1 = e.Value1 is Color ? (Color)e.Value1 : new Color();
                            var c2 = e.Value2 is Color ? (Color)e.Value2 : new Color();
                            // Weights alpha by 4, blue by 3, green by 2 and red by 1. Example:
                            // opaque red (ScA 1, ScR 1) weighs 5 and opaque blue (ScA 1, ScB 1)
                            // weighs 7, so red sorts first in ascending order.
                            var cw1 = c1.ScA * 4 + c1.ScB * 3 + c1.ScG * 2 + c1.ScR;
                            var cw2 = c2.ScA * 4 + c2.ScB * 3 + c2.ScG * 2 + c2.ScR;
                            e.Result = Comparer<float>.Default.Compare(cw1, cw2);
                        }
                    }
                }
                e.Handled = true;
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// After the first sort since start, posts the selection of the row at handle 0 to the
        /// current synchronization context, so it runs after this handler returns. The flag is then
        /// cleared, so later sorts keep the user's selection.
        /// </summary>
        private void OnGridEndSorting(object sender, RoutedEventArgs e)
        {
            if (firstSorting)
            {
                SynchronizationContext.Current.Post(dummy =>
                {
                    Grid.SelectedItem = Grid.GetRow(0);
                }, null);
                firstSorting = false;
            }
        }
        
        /// <summary>
        /// Forces new rows to stay visible whatever filter is active, so a row being added does not
        /// disappear under the filter before it is saved. The list index is checked against
        /// ItemsSource before it is used.
        /// </summary>
        private void OnGridCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (Grid.ItemsSource is IList srcList && e.ListSourceRowIndex >= 0 && e.ListSourceRowIndex < srcList.Count &&
                srcList[e.ListSourceRowIndex] is EntityGridRow row && row.IsNew)
            {
                e.Visible = true;
                e.Handled = true;
            }
        }
        
        private void OnGridLayoutUpdated(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// Paste needs a focused EntityGridRow, a current column backed by an EntityGridColumn,
        /// edit permission for that cell and non-empty clipboard text. On failure, text is set to
        /// an empty string, never null.
        /// </summary>
        private bool CanPasteFromClipboard(out string text)
        {
            EntityGridRow row = Grid.GetFocusedRow() as EntityGridRow;
            var column = Grid.CurrentColumn?.DataContext as EntityGridColumn;
            if (CanEditCell(column, row))
            {
                text = Clipboard.GetText();
                if (!string.IsNullOrEmpty(text))
                {
                    return true;
                }
            }
            text = string.Empty;
            return false;
        }
        
        /// <summary>
        /// Writes the clipboard text into the current cell through a TextEditBase editor. When no
        /// editor was open, one is opened for the paste and then posted and closed, so the value is
        /// committed like an ordinary edit. An editor the user already had open is left open
        /// holding the new value. Guid columns get the parsed Guid, and text that is not a Guid is
        /// ignored.
        /// </summary>
        private void PasteFromClipboard()
        {
            if (CanPasteFromClipboard(out string str))
            {
                bool activeEditorExists = Grid.View.ActiveEditor != null;
                if (!activeEditorExists)
                {
                    Grid.View.ShowEditor ();
                }
                if (Grid.View.ActiveEditor is TextEditBase tb)
                {
                    if (GetCurrentPropertyType() == typeof(Guid))
                    {
                        if (Guid.TryParse(str, out Guid g))
                        {
                            tb.EditValue = g;
                        }
                    }
                    else
                    {
                        tb.EditValue = str;
                    }
                }
                if (!activeEditorExists)
                {
                    Grid.View.PostEditor();
                    Grid.View.CloseEditor();
                }
            }
        }
        
        /// <summary>
        /// Only an indexer-style field name yields a property name. Its type comes from the column
        /// info's extended property for Type, and a miss at any step gives string. Any other field
        /// is treated as string.
        /// </summary>
        private Type GetCurrentPropertyType()
        {
            if (CollectionHelper.PropertyIsIndexer(Grid.CurrentColumn.FieldName, out string propertyName))
            {
                return ColumnsInfo.Dictionary.GetOrDefault(propertyName)?.GetExtendedPropertyForType(Type)?.Metadata?.PropertyType ?? typeof(string);
            }
            else
            {
                return typeof(string);
            }
        }
        
        /// <summary>
        /// Copies only the focused cell's value as text, not the grid's selection format. An empty
        /// value leaves the clipboard as it was, and the event is marked handled either way.
        /// </summary>
        protected virtual void OnGridCopyingToClipboard(object sender, CopyingToClipboardEventArgs e)
        {
            string text = Grid.GetFocusedValue()?.ToString();
            if (!string.IsNullOrEmpty(text))
            {
                Clipboard.SetDataObject(text);
            }
            e.Handled = true;
        }
        
        /// <summary>
        /// Routes the grid's own paste through PasteFromClipboard, but leaves it alone while the
        /// edit form is visible.
        /// </summary>
        protected virtual void OnGridPastingFromClipboard(object sender, PastingFromClipboardEventArgs e)
        {
            if (!Grid.View.IsEditFormVisible)
            {
                PasteFromClipboard();
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Cancels in-place editing for rows that are not EntityGridRow, for rows that cannot be
        /// edited, and for cells that CanEditCell rejects.
        /// </summary>
        protected virtual void OnTableViewShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            var row = e.Row as EntityGridRow;
            var column = e.Column.DataContext as EntityGridColumn;
            e.Cancel = row == null || !row.CanEdit || !CanEditCell(column, row);
        }
        
        /// <summary>
        /// Resolves the property metadata behind the cell through GridHelper and asks the row
        /// whether that property id is editable. A missing column, row or metadata denies editing.
        /// </summary>
        protected virtual bool CanEditCell(EntityGridColumn column, EntityGridRow row)
        {
            if (column == null || row == null)
            {
                return false;
            }
            
            PropertyMetadataEx propertyMetadata = GridHelper.GetPropertyMetadataFromCell(column, row);
            if (propertyMetadata == null)
            {
                return false;
            }
            
            return row.CanEditProperty(propertyMetadata.PropertyId);
        }
        
        /// <summary>
        /// Records the row being edited and switches the view to cell navigation while the form is
        /// open. The previous style is saved so OnTableViewEditFormClosed can restore it.
        /// </summary>
        private void OnTableViewEditFormOpened(object sender, EventArgs e)
        {
            IsEditMode = true;
            currentlyEditingRow = (EntityGridRow)Grid.CurrentItem;
            prevNavigationStyle = TableView.NavigationStyle;
            TableView.NavigationStyle = GridViewNavigationStyle.Cell;
        }

        /// <summary>
        /// Sets edit mode and records the row as the form is about to show.
        /// </summary>
        private void OnTableViewEditFormShowing(object sender, EditFormShowingEventArgs e)
        {
            IsEditMode = true;
            currentlyEditingRow = (EntityGridRow)Grid.CurrentItem;
        }

        /// <summary>
        /// Only a successful close saves anything. A new row is added to DataSource under
        /// DefaultSourceName and an existing row is updated; each change goes through UpdateSource
        /// with a description naming the entity.
        /// </summary>
        private void OnTableViewInlineFormClosed(object sender, InlineFormClosedEventArgs e)
        {
            if (e.Success && currentlyEditingRow != null) 
            {
                if (currentlyEditingRow.IsNew)
                {
                    UpdateSource(
                        string.Format(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.UIAction_EntityAdd, currentlyEditingRow.GetDisplayName(currentlyEditingRow.Type)),
                        () => DataSource.AddEntity(currentlyEditingRow, DefaultSourceName));
                }
                else
                {
                    UpdateSource(
                        string.Format(Melnotro.ExtensibleLibraries.Wpf.Properties.Resources.UIAction_EntityUpdate, currentlyEditingRow.Entity.DisplayName),
                        () => DataSource.UpdateEntity(currentlyEditingRow));
                }
            }
        }

        private void OnTableViewEditFormClosed(object sender, EventArgs e)
        {
            // A row still flagged new at this point was not stored, so it is removed from Rows.
            if (currentlyEditingRow != null && currentlyEditingRow.IsNew)
            {
                Rows.Remove(currentlyEditingRow);
            }
            
            // Leaves edit mode, re-enables sorting and restores the navigation style saved when
            // the form opened.
            IsEditMode = false;
            preventSorting = false;
            TableView.NavigationStyle = prevNavigationStyle;
            // The layout is forced before refocusing, so handle 0 refers to the grid's refreshed
            // order.
            UpdateLayout();
            // Refocuses the edited row by entity id, or the row at handle 0 when that row no
            // longer exists.
            EntityGridRow row = null;
            if (currentlyEditingRow != null)
            {
                row = Rows.Where(r => r.EntityId.Equals(currentlyEditingRow.EntityId)).FirstOrDefault();
            }
            if (row == null)
            {
                row = Grid.GetRow(0) as EntityGridRow;
            }
            Grid.SelectedItem = row;
            Grid.CurrentItem = row;
        }
        
        /// <summary>
        /// Validates a cell value before it is stored. The row's identity and properties are copied
        /// into a new EntityDefinition, and the edited value replaces this column's property,
        /// converted back first when the column binding has a converter. DataSource then validates
        /// the whole definition, and the errors for the column's field name are joined one per line
        /// and set on the cell.
        /// </summary>
        protected virtual void OnTableViewValidateCell(object sender, GridCellValidationEventArgs e)
        {
            var row = e.Row as IEntityDefinition;
            var column = e.Column.DataContext as EntityGridColumn;
            if (row == null || column == null)
            {
                return;
            }
            // Columns that include attached properties are not validated here.
            if (column.Info.Properties.Any(p => p.Metadata is IAttachedPropertyMetadata))
            {
                return;
            }
            var entity = new EntityDefinition
            {
                Id = row.Id,
                TypeId = row.TypeId,
                RevisionId = row.RevisionId,
                RevisionDate = row.RevisionDate
            };
            foreach (KeyValuePair<string, object> kv in row.Properties)
            {
                entity.Properties[kv.Key] = kv.Value;
            }
            string propertyName = column.PropertyName;
            IValueConverter converter = ColumnBindingHelper.GetConverter(e.Column);
            object converterParameter = ColumnBindingHelper.GetConverterParameter(e.Column);
            // The converter is given the type of the column's first property, or null when the
            // column has no properties.
            Type propertyType = column.Info.Properties.FirstOrDefault()?.Metadata?.PropertyType;
            if (converter != null)
            {
                entity.Properties[propertyName] = converter.ConvertBack(e.Value, propertyType, converterParameter, CultureInfo.CurrentCulture);
            }
            else
            {
                entity.Properties[propertyName] = e.Value;
            }
            IValidationResult validationResult = DataSource.ValidateEntityDefinition(entity);
            string errorMsg = string.Join(Environment.NewLine, validationResult.GetErrorsForProperty(e.Column.FieldName).Select(a => a.Content));
            if (string.IsNullOrEmpty(errorMsg) is false)
            {
                e.SetError(errorMsg);
            }
        }
        
        /// <summary>
        /// Row validity comes from the row's own Validate call followed by its HasErrors flag.
        /// </summary>
        protected virtual void OnTableViewValidateRow(object sender, GridRowValidationEventArgs e)
        {
            var row = e.Row as EntityGridRow;
            row.Validate();
            e.IsValid = !row.HasErrors;
        }
        
        /// <summary>
        /// ExceptionMode.Nothing stops the grid from showing its own message or throwing for an
        /// invalid row.
        /// </summary>
        private void OnTableViewInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Nothing;
        }
        
        /// <summary>
        /// Hook for derived grids after the view reports that a row was updated.
        /// </summary>
        protected virtual void OnTableViewRowUpdated(object sender, RowEventArgs e)
        {
        }
        
        /// <summary>
        /// Column resizes end with a mouse up, so every column's actual width is copied into its
        /// settings here, inside one settings update scope.
        /// </summary>
        private void OnTableViewAnyMouseUp(object sender, RoutedEventArgs e)
        {
            using (base.NewUpdateSettingsScope())
            {
                foreach (GridColumn gridColumn in Grid.Columns)
                {
                    if (gridColumn.DataContext is EntityGridColumn column)
                    {
                        column.ColumnSettings.Width = gridColumn.ActualWidth;
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies the grid's visible index and visibility back into each column's settings after
        /// the user reorders, hides or shows a column. Visibility is written only for configurable
        /// columns. When anything changed, RenumerateColumnSettings makes the numbers consecutive
        /// again. Changes raised during a column rebuild are ignored.
        /// </summary>
        private void OnTableViewVisibleColumnsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (preventUpdateColumnVisualIndices)
            {
                return;
            }
            using (NewUpdateSettingsScope())
            {
                var numerate = false;
                foreach (GridColumn gridColumn in Grid.Columns)
                {
                    if (gridColumn.DataContext is EntityGridColumn column)
                    {
                        if (column.ColumnSettings.VisualIndex != gridColumn.VisibleIndex)
                        {
                            column.ColumnSettings.VisualIndex = gridColumn.VisibleIndex;
                            numerate = true;
                        }
                        if (column.ColumnSettings.IsVisible != gridColumn.Visible && column.IsConfigurable)
                        {
                            column.ColumnSettings.IsVisible = gridColumn.Visible;
                            numerate = true;
                        }
                    }
                }
                if (numerate)
                {
                    RenumerateColumnSettings();
                }
            }
        }
        
        /// <summary>
        /// Sorts all column settings by VisualIndex, then by Ordering. It reassigns Ordering as 0,
        /// 1, 2 and so on over all of them, and VisualIndex counting only visible columns. Example:
        /// A visible at 0, B hidden at 1 and C visible at 3 become Ordering 0, 1, 2 and VisualIndex
        /// 0, 1, 1.
        /// </summary>
        private void RenumerateColumnSettings()
        {
            var ordering = 0;
            var visualIndex = 0;
            foreach (ColumnSettings gs in Settings.ColumnSettings.Values.OrderBy(cs => cs.VisualIndex).ThenBy(cs => cs.Ordering).ToList())
            {
                gs.Ordering = ordering;
                gs.VisualIndex = visualIndex;
                ordering++;
                if (gs.IsVisible)
                {
                    visualIndex++;
                }
            }
        }
        
        private void GridOnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only Ctrl plus the wheel is intercepted; plain wheel scrolling passes through
            // untouched.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (Grid?.View?.ScrollContentPresenter?.TemplatedParent is ScrollViewer scrollViewer)
                {
                    // Ctrl plus the wheel scrolls horizontally. The scroll is repeated once per
                    // notch (120 units of wheel delta), and at least once for a finer wheel's turn.
                    Action scroll = e.Delta > 0 ? scrollViewer.LineLeft : scrollViewer.LineRight;

                    // Example: a delta of 240 scrolls two lines, and a delta of 40 still scrolls
                    // one.
                    for (int number = 0; number < Math.Max(1, Math.Abs(e.Delta) / Mouse.MouseWheelDeltaForOneLine); number++)
                    {
                       scroll();
                    }
                }
                
                // The event is marked handled even when no scroll viewer is found, so Ctrl plus
                // the wheel is not also passed on as a vertical scroll.
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Overridable point for work before a commit; the base version raises BeforeCommit.
        /// </summary>
        protected virtual void OnBeforeCommit()
        {
            BeforeCommit?.Invoke(this, EventArgs.Empty);
        }
    }
}
