/*
 * Connects a DevExpress grid of advanced constraint rows (RootGrid) to AdvancedDocumentViewModel.
 * When the data context changes, the view subscribes to the view model's events through weak event
 * managers, and on unload it removes them. Each event becomes a grid call: batched data or column
 * updates, refreshes, or moves of focus and selection. User input goes the other way into the view
 * model: drag and drop that reorders rows or converts them between managed and unmanaged,
 * clipboard copy and paste through command bindings, Name validation, and blocked editors.
 * Placeholder rows of type EmptyAdvancedConstraintModel are kept out of dragging, copying, pasting
 * and validation, and the expanded state of rule-class groups is stored in and restored from
 * ViewModel.ViewStates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Properties;
using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;
using Melnotro.ConstraintsManager.UI.Views.Controls.ExpressionQueryFrame;
using Melnotro.ConstraintsManager.UI.Views.Controls.Grids;
using Melnotro.ConstraintsManager.UI.Views.Controls.HighlightExpressionBoxes;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;

namespace Melnotro.ConstraintsManager.UI.Views.Advanced
{
    /// <summary>
    /// Interaction logic for AdvancedDocumentView.xaml
    /// </summary>
    public partial class AdvancedDocumentView
    {
        /// <summary>
        /// Group row handle that OnEndUpdateData expands again after a data update, but only while
        /// the grid still reports it as valid. It starts at -1.
        /// </summary>
        private int groupRowHandle = -1;

        public AdvancedDocumentView()
        {
            InitializeComponent();

            // Copy and Paste routed to RootGrid go to OnCopy and OnPaste. CanCopy and CanPaste
            // decide whether each command is enabled.
            RootGrid.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnCopy, CanCopy));
            RootGrid.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, CanPaste));
            // View-model event subscriptions are made only in the DataContextChanged handler, and
            // OnUnloaded removes them.
            DataContextChanged += DataContextChangedHandler;
            Unloaded += OnUnloaded;
            Loaded += OnControlLoaded;
        }

        /// <summary>
        /// Null whenever DataContext is not an AdvancedDocumentViewModel. Handlers that use ?. or
        /// test for null tolerate that case.
        /// </summary>
        private AdvancedDocumentViewModel ViewModel => DataContext as AdvancedDocumentViewModel;

        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            // The handler unhooks itself, so the ContentRendered subscription is made only on the
            // first load.
            Loaded -= OnControlLoaded;
            var source = PresentationSource.FromVisual((Visual)sender);

            // The visual may not be connected to a presentation source. In that case the help
            // widget check never runs.
            if (source != null)
            {
                source.ContentRendered += OnContentRendered;
            }
        }

        private void RuleClassGroupCollapsed(object sender, RoutedEventArgs e)
        {
            SaveRuleClassViewState(sender);
        }

        private void RuleClassGroupExpanded(object sender, RoutedEventArgs e)
        {
            SaveRuleClassViewState(sender);
        }

        private void SaveRuleClassViewState(object sender)
        {
            // Shared by the expand and collapse handlers, so both directions store the state the
            // same way.
            Melnotro.Controls.Wpf.Expander expander = (Melnotro.Controls.Wpf.Expander)sender;

            // Tag becomes true only in RuleClassExpanderLoaded. Expand or collapse events raised
            // before that are ignored, so initial template values cannot overwrite a stored state.
            if (!Equals(expander.Tag, true))
            {
                return;
            }

            // The group's Name, as a string, is the key under which the state is stored and later
            // read back by RuleClassExpanderLoaded.
            string name = ((CollectionViewGroup)expander.DataContext).Name.ToString();
            ViewModel.ViewStates.SetExpandedRuleClassGroupState(name, expander.IsExpanded);
        }

        private void OnContentRendered(object sender, EventArgs e)
        {
            var source = (PresentationSource)sender;
            // Unsubscribing after the first render means the help widget can be shown at most once
            // per hookup.
            source.ContentRendered -= OnContentRendered;

            if (ViewModel.HelpWidgetService.CurrentWidgetStep is ConstraintsViewType.Advanced)
            {
                ViewModel.HelpWidgetService.ShowHelpWidget();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself, so this teardown runs once.
            Unloaded -= OnUnloaded;
            FromQueryHost.Unload();
            ToQueryHost.Unload();
            DataContextChanged -= DataContextChangedHandler;

            // Behaviors attached to the query hosts are detached explicitly, so they stop reacting
            // after the view is gone.
            foreach (var behavior in Interaction.GetBehaviors(FromQueryHost))
            {
                behavior.Detach();
            }

            foreach (var behavior in Interaction.GetBehaviors(ToQueryHost))
            {
                behavior.Detach();
            }

            // Handlers are removed only from the view model that is current at unload time.
            if (ViewModel != null)
            {
                UnsubscribeViewModelEvents();
            }
        }

        /// <summary>
        /// Must list exactly the same events and handlers as SubscribeViewModelEvents, so every
        /// handler added there is removed here.
        /// </summary>
        private void UnsubscribeViewModelEvents()
        {
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.BeginUpdateColumns), BeginUpdateColumnsHandler);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.EndUpdateColumns), EndUpdateColumnsHandler);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.UnitSystemChanged), OnUnitSystemChanged);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.BeginUpdateData), OnBeginUpdateData);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.EndUpdateData), OnEndUpdateData);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.SearchStringChanged), OnSearchChanged);
            WeakEventManager<AdvancedDocumentViewModel, ConstraintAddedEventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.ConstraintAdded), ConstraintAddedHandler);
            WeakEventManager<AdvancedDocumentViewModel, CurrentModelChangedEventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.CurrentItemChanged), CurrentItemChanged);
            WeakEventManager<AdvancedDocumentViewModel, ConstraintsConvertedEventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.ConstraintsConverted), OnConstraintConverted);
            WeakEventManager<AdvancedDocumentViewModel, RulesDataPropertiesChangedEventArgs>.RemoveHandler(ViewModel, nameof(ViewModel.RuleDataPropertiesChanged), RuleDataChangedHandler);
        }

        private void SubscribeViewModelEvents()
        {
            // Weak event managers let the view model raise these events without holding the view
            // alive.
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.AddHandler(ViewModel, nameof(ViewModel.BeginUpdateColumns), BeginUpdateColumnsHandler);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.AddHandler(ViewModel, nameof(ViewModel.EndUpdateColumns), EndUpdateColumnsHandler);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.AddHandler(ViewModel, nameof(ViewModel.UnitSystemChanged), OnUnitSystemChanged);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.AddHandler(ViewModel, nameof(ViewModel.BeginUpdateData), OnBeginUpdateData);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.AddHandler(ViewModel, nameof(ViewModel.EndUpdateData), OnEndUpdateData);
            WeakEventManager<AdvancedDocumentViewModel, EventArgs>.AddHandler(ViewModel, nameof(ViewModel.SearchStringChanged), OnSearchChanged);
            WeakEventManager<AdvancedDocumentViewModel, ConstraintAddedEventArgs>.AddHandler(ViewModel, nameof(ViewModel.ConstraintAdded), ConstraintAddedHandler);
            WeakEventManager<AdvancedDocumentViewModel, CurrentModelChangedEventArgs>.AddHandler(ViewModel, nameof(ViewModel.CurrentItemChanged), CurrentItemChanged);
            WeakEventManager<AdvancedDocumentViewModel, ConstraintsConvertedEventArgs>.AddHandler(ViewModel, nameof(ViewModel.ConstraintsConverted), OnConstraintConverted);
            WeakEventManager<AdvancedDocumentViewModel, RulesDataPropertiesChangedEventArgs>.AddHandler(ViewModel, nameof(ViewModel.RuleDataPropertiesChanged), RuleDataChangedHandler);
        }

        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Removing before adding leaves at most one copy of each handler on the new view
            // model, even if it was subscribed earlier. A DataContext that is not this view-model
            // type subscribes nothing.
            if (ViewModel != null)
            {
                UnsubscribeViewModelEvents();
                SubscribeViewModelEvents();
            }
        }

        /// <summary>
        /// Selects the grid rows whose Source is one of the converted constraints. The cost is
        /// converted constraints times visible rows.
        /// </summary>
        private void OnConstraintConverted(object sender, ConstraintsConvertedEventArgs args)
        {
            if (args is null)
            {
                return;
            }

            var selectedRowHandles = new List<int>();
            
            foreach (IConstraintData constraint in args.ConvertedConstraints)
            {
                // Uses the values 0 to VisibleRowCount-1 directly as row handles and compares each
                // row's Source with Equals.
                for (var i = 0; i < RootGrid.VisibleRowCount; i++)
                {
                    var row = RootGrid.GetRow(i)as AdvancedConstraintModel;

                    if (row != null && Equals(row.Source, constraint))
                    {
                        selectedRowHandles.Add(i);
                    }
                }
            }

            // Handles are collected first and selected afterwards. Selection is added to, not
            // replaced; OnDropped clears it before it starts a conversion.
            foreach (int handle in selectedRowHandles)
            {
                RootGrid.SelectItem(handle);
            }
        }

        /// <summary>
        /// Works only for a TableView. If the model is not among the visible rows, the handle is
        /// int.MinValue and that value is still used to focus and select.
        /// </summary>
        private void CurrentItemChanged(object sender, CurrentModelChangedEventArgs args)
        {
            if (RootGrid.View is TableView view)
            {
                int rowIndex = FindRowHandleByRowObject(RootGrid, args.Model);
                RootGrid.UnselectAll();
                view.FocusedRowHandle = rowIndex;
                view.SelectCell(rowIndex, RootGrid.CurrentColumn as GridColumn);
            }
        }

        private void OnSearchChanged(object sender, EventArgs e)
        {
            RootGrid.RefreshData();
        }

        /// <summary>
        /// Pairs with OnBeginUpdateData. Data changes made between the two calls are applied to the
        /// grid in one batch.
        /// </summary>
        private void OnEndUpdateData(object sender, EventArgs e)
        {
            RootGrid.EndDataUpdate();

            // Re-expands the remembered group row only if its handle is still valid after the
            // update.
            if (RootGrid.IsValidRowHandle(groupRowHandle))
            {
                RootGrid.ExpandGroupRow(groupRowHandle);
            }
        }

        private void OnBeginUpdateData(object sender, EventArgs e)
        {
            RootGrid.BeginDataUpdate();
        }

        private void OnUnitSystemChanged(object sender, EventArgs e)
        {
            RootGrid.RefreshData();
        }

        private void EndUpdateColumnsHandler(object sender, EventArgs e)
        {
            // The current column is read before EndUpdate because ending the column batch can
            // change it.
            ColumnBase currentColumn = RootGrid.CurrentColumn;
            RootGrid.Columns.EndUpdate();

            // If the current column changed, the cell selection moves to the first selected row in
            // the new current column. For example, selected handles [4, 7] become a single
            // selected cell at row 4.
            if(currentColumn != RootGrid.CurrentColumn)
            {
                if(RootGrid.View is TableView view)
                {
                    int[] focusedRowhandles = RootGrid.GetSelectedRowHandles();
                    if (focusedRowhandles.Length > 0)
                    {
                        RootGrid.UnselectAll();
                        view.SelectCell(focusedRowhandles[0], RootGrid.CurrentColumn as GridColumn);
                    }
                }
            }

            // After every column update, grouping is rebuilt on the first column at group index 0.
            // An empty column set leaves grouping untouched.
            if (RootGrid.Columns.Count > 0)
            {
                RootGrid.ClearGrouping();

                GridColumn specificColumn = RootGrid.Columns.FirstOrDefault();

                if (specificColumn != null)
                {
                    RootGrid.GroupBy(specificColumn, false);
                    specificColumn.GroupIndex = 0;
                }
            }
        }

        private void BeginUpdateColumnsHandler(object sender, EventArgs e)
        {
            RootGrid.Columns.BeginUpdate();
        }

        private void RuleDataChangedHandler(object sender, RulesDataPropertiesChangedEventArgs args)
        {
            // The focused-row refresh is queued on the dispatcher rather than run inside the
            // event. Only the focused row is redrawn.
            Dispatcher?.BeginInvoke(() => { RootGrid.RefreshFocusedRow(); });
        }

        private void OnGridPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Ctrl+wheel scrolls horizontally: a positive Delta scrolls left and a negative one
            // scrolls right.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                var scrollViewer = (sender as GridControlEx)?.View?.ScrollContentPresenter?.TemplatedParent as System.Windows.Controls.ScrollViewer;
                if (scrollViewer != null)
                {
                    Action scrollAction = e.Delta > 0 ? scrollViewer.LineLeft : scrollViewer.LineRight;

                    // One line scroll runs per unit of Delta. A standard 120-unit wheel notch
                    // therefore calls LineLeft or LineRight 120 times.
                    for (int i = 0; i < Math.Abs(e.Delta); i++)
                    {
                        scrollAction();
                    }
                }

                // The event is marked handled whenever Ctrl is held, even without a ScrollViewer,
                // so the grid does not also scroll vertically.
                e.Handled = true;
            }
        }

        private void OnDropped(object sender, GridDroppedEventArgs e)
        {
            // Resets the drag cursor that OnDragStart set.
            Cursor = Cursors.Arrow;

            if (DataContext is IItemsViewModel<AdvancedConstraintModel>)
            {
                RootGrid.UnselectAll();

                // The search text is saved and cleared so that every row is visible while the drop
                // is processed. The reorder branch puts it back after priorities are reassigned.
                string searchtext = ViewModel.SearchString;

                ViewModel.SearchString = null;

                if (IsConversionRequired(e.DraggedRows, e.TargetRow, out ConversionDirection direction))
                {
                    switch (direction)
                    {
                        case ConversionDirection.FromBasicToAdvanced:
                            // The second argument is true when the drop landed on a data row,
                            // meaning TargetRowHandle is 0 or greater.
                            ViewModel.ConvertToAdvancedRules(e.DraggedRows.OfType<AdvancedConstraintModel>().ToArray(), e.TargetRowHandle >= 0);
                            break;
                        case ConversionDirection.FromAdvancedToBasic:
                            // When ConvertToBasicRules returns false, all groups are expanded.
                            if (!ViewModel.ConvertToBasicRules(e.DraggedRows.OfType<AdvancedConstraintModel>().ToArray()))
                            {
                                RootGrid.ExpandAllGroups();
                            }

                            break;
                    }
                }
                else
                {
                    // Denied comes from IsConversionRequired when nothing was dragged or the
                    // target is not an AdvancedConstraintModel. The user gets an error dialog and
                    // nothing changes.
                    if (direction == ConversionDirection.Denied)
                    {
                        Melnotro.Controls.Wpf.Dialogs.MessageBox.Show(Properties.Resources.AdvancedEditor_RuleMigration_Title,
                            Properties.Resources.AdvancedEditor_RuleMigration_Message,
                            buttons: DialogButtons.OK,
                            icon: MessageBoxImage.Error,
                            defaultButton: DialogButtons.OK);
                    }
                    else
                    {
                        // Pairs each real row with a 1-based priority taken from its visible
                        // position. Placeholder rows are skipped but still count, so rows [A,
                        // Empty, B] give A priority 1 and B priority 3.
                        var unmanagedRows = new List<Tuple<AdvancedConstraintModel, uint>>();

                        for (int i = 0, rowCount = RootGrid.VisibleRowCount; i < rowCount; i++)
                        {
                            object row = RootGrid.GetRow(i);

                            if (!IsEmptyRule(row))
                            {
                                if (row is AdvancedConstraintModel adaptableRuleRow)
                                {
                                    unmanagedRows.Add(Tuple.Create(adaptableRuleRow, Convert.ToUInt32(i) + 1));
                                }
                            }
                        }

                        ViewModel.ReassignPriorities(unmanagedRows);

                        ViewModel.SearchString = searchtext;
                    }
                }
            }
        }

        /// <summary>
        /// Decides from the IsManaged flags of the dragged rows and the target. Dragged items that
        /// are not AdvancedConstraintModel are ignored.
        /// </summary>
        private bool IsConversionRequired(IList draggedRows, object targetRow, out ConversionDirection direction)
        {
            if (draggedRows == null || draggedRows.Count == 0 || !(targetRow is AdvancedConstraintModel))
            {
                direction = ConversionDirection.Denied;
                return false;
            }

            var target = (AdvancedConstraintModel)targetRow;
            var rows = draggedRows.OfType<AdvancedConstraintModel>().ToArray();

            // This check runs first. Dragging [managed, unmanaged] onto an unmanaged target
            // therefore gives FromBasicToAdvanced, not None.
            if (rows.Any(x => x.IsManaged) && !target.IsManaged)
            {
                direction = ConversionDirection.FromBasicToAdvanced;
                return true;
            }

            // Any unmanaged row dropped on a managed target gives FromAdvancedToBasic.
            if (rows.Any(x => !x.IsManaged) && target.IsManaged)
            {
                direction = ConversionDirection.FromAdvancedToBasic;
                return true;
            }

            // Every dragged row matches the target's IsManaged value, so the drop is a plain
            // reorder.
            direction = ConversionDirection.None;
            return false;
        }


        private void OnDragStart(object sender, GridStartDragEventArgs e)
        {
            // Managed rows whose scope group is the default one cannot be dragged.
            if (e.Row is ManagedAdvancedConstraintModel managedRow && managedRow.Source?.ScopeGroup?.IsDefault == true)
            {
                Cursor = Cursors.Arrow;
                e.CanDrag = false;
                return;
            }

            // Placeholder rows cannot be dragged either.
            if (IsEmptyRule(e.Row))
            {
                Cursor = Cursors.Arrow;
                e.CanDrag = false;
                return;
            }

            // The vertical-move cursor stays until OnDropped or OnDragLeave resets it.
            Cursor = Cursors.ScrollNS;
        }

        /// <summary>
        /// Copy is disabled on a placeholder row or when the focused cell has no value. Handled
        /// stops the query from routing further.
        /// </summary>
        private void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            if (IsEmptyRule(RootGrid.SelectedItem))
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = RootGrid.GetFocusedValue() != null;
            }

            e.Handled = true;
        }

        private void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            object value = RootGrid.GetFocusedValue();

            // Non-empty strings are copied as they are. An empty string falls through to the
            // ToString branch.
            if (value is string stringValue && !string.IsNullOrEmpty(stringValue))
            {
                Clipboard.SetDataObject(stringValue);
            }
            else
            {
                if (value is AdvancedScopeExpressionModel advancedExpression)
                {
                    // A named expression is copied as "Expression|" plus its name, for example
                    // "Expression|Pads", which GetExpressionByName strips again on paste. An
                    // unnamed expression is copied as its raw expression text.
                    Clipboard.SetDataObject(advancedExpression.IsNamedExpression
                        ? "Expression|" + advancedExpression.Name
                        : advancedExpression.Expression);
                }
                else
                {
                    Clipboard.SetDataObject(value.ToString());
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Paste is blocked on a placeholder row. Otherwise it needs a focused value that is not
        /// null and not a DisplayValue, plus a current column that is not read-only.
        /// </summary>
        private void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            if (IsEmptyRule(RootGrid.SelectedItem))
            {
                e.CanExecute = false;
                e.Handled = true;
                return;
            }

            object value = RootGrid.GetFocusedValue();
            string text = Clipboard.GetText();
            ColumnBase targetColumn = RootGrid.CurrentColumn;

            // Only the FromScope column rejects clipboard text that names a context-dependent
            // custom scope. The same text can still be pasted into ToScope.
            if (!string.IsNullOrEmpty(text) && targetColumn?.FieldName == nameof(AdvancedConstraintModel.FromScope))
            {
                var expression = GetExpressionByName(text);

                if (expression != null && expression.IsContextDependent)
                {
                    e.CanExecute = false;
                    e.Handled = true;
                    return;
                }
            }

            if (value == null || value is DisplayValue || RootGrid.CurrentColumn == null || RootGrid.CurrentColumn.ReadOnly)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }

            e.Handled = true;
        }

        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            string value = Clipboard.GetText();

            // Nothing happens for empty clipboard text or when the current item is a placeholder
            // row.
            if (string.IsNullOrEmpty(value) || IsEmptyRule(RootGrid.CurrentItem))
            {
                return;
            }

            if (RootGrid.CurrentItem is AdvancedConstraintModel model)
            {
                ColumnBase targetColumn = RootGrid.CurrentColumn;

                // Only the Name, FromScope and ToScope columns act on a paste. Other columns
                // ignore it.
                switch (targetColumn.FieldName)
                {
                    case nameof(AdvancedConstraintModel.Name):
                        // The name is written into the first selected row, not necessarily the
                        // current item. Validation then runs through the active editor.
                        int[] selectedRowHandles = RootGrid.GetSelectedRowHandles();

                        if (selectedRowHandles != null && selectedRowHandles.Length > 0)
                        {
                            RootGrid.SetCellValue(selectedRowHandles[0], targetColumn as GridColumn, value);
                        }

                        RootGrid.View.ValidateEditor();
                        return;

                    case nameof(AdvancedConstraintModel.FromScope):

                        // Clipboard text is resolved to a custom scope by name. An unknown name
                        // leaves the model unchanged, but UpdateScopes is still called.
                        var fromExpression = GetExpressionByName(value);

                        if (fromExpression != null)
                        {
                            model.SetFromScope(fromExpression);
                        }

                        ViewModel?.UpdateScopes();
                        break;

                    case nameof(AdvancedConstraintModel.ToScope):

                        var toExpression = GetExpressionByName(value);

                        if (toExpression != null)
                        {
                            model.SetToScope(toExpression);
                        }

                        ViewModel?.UpdateScopes();
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the first AvailableCustomScopes entry whose Name exactly equals the text with
        /// the "Expression|" prefix removed. It returns null when there is no view model or no
        /// match.
        /// </summary>
        private AdvancedScopeExpressionModel GetExpressionByName(string fullName)
        {
            if (ViewModel != null)
            {
                // Replace removes every occurrence, so "Expression|Pads" becomes "Pads". Raw
                // expression text matches only if some scope is named exactly that.
                string name = fullName.Replace("Expression|", string.Empty);

                return ViewModel.AvailableCustomScopes.FirstOrDefault(x => x.Name == name);
            }

            return null;
        }

        private void OnValidateCell(object sender, GridCellValidationEventArgs e)
        {
            if (IsEmptyRule(e.Row))
            {
                return;
            }

            // Only the Name column is checked. Placeholder rows are skipped above.
            if (e.Column.FieldName == nameof(AdvancedConstraintModel.Name))
            {
                // An empty or whitespace-only name is invalid.
                if (string.IsNullOrWhiteSpace(e.Value?.ToString()))
                {
                    e.ErrorContent = "Name can not be empty";
                    e.IsValid = false;
                    e.Handled = false;
                }

                // The edited row itself is excluded. The comparison is an exact, case-sensitive
                // string match. Because this check runs second, its message replaces the
                // empty-name message, for example when two rows are both blank.
                if (ViewModel.Items.Where(x => !Equals(x, e.Row)).Any(x => x.Name == e.Value?.ToString()))
                {
                    e.ErrorContent = "Name must be unique";
                    e.IsValid = false;
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// When the Name editor closes, the edit is committed at once so the validated value
        /// reaches the row.
        /// </summary>
        private void OnHiddenEditor(object sender, EditorEventArgs e)
        {
            if (e.Column.FieldName != nameof(AdvancedConstraintModel.Name))
            {
                return;
            }

            RootGrid.View.CommitEditing();
        }

        /// <summary>
        /// Only one of the two query hosts keeps its PCB-frame focus state. When one gains it, the
        /// other is reset.
        /// </summary>
        private void OnPcbFrameFocusChanged(object sender, RoutedEventArgs e)
        {
            if (sender is ExpressionQueryFrameHost frame && frame.PcbFrameFocused)
            {
                if (Equals(sender, FromQueryHost))
                {
                    ToQueryHost.ResetFocusState();
                }
                else
                {
                    FromQueryHost.ResetFocusState();
                }
            }
        }

        private void OnDragOver(object sender, DevExpress.Xpf.Grid.GridDragOverEventArgs e)
        {
            // A drop onto a managed row is refused when every dragged row is already managed.
            if (e.DraggedRows != null && e.DraggedRows.Count > 0 && e.TargetRow is ManagedAdvancedConstraintModel)
            {
                if (e.DraggedRows.OfType<AdvancedConstraintModel>().All(x => x.IsManaged))
                {
                    e.AllowDrop = false;
                    e.Handled = true;
                }
            }

            // Rows cannot be inserted before or after a placeholder row, and a selected
            // placeholder row cannot be inserted anywhere.
            if (IsEmptyRule(RootGrid.SelectedItem) || IsEmptyRule(e.TargetRow))
            {
                if (e.DropTargetType == DevExpress.Xpf.Grid.DropTargetType.InsertRowsBefore || e.DropTargetType == DevExpress.Xpf.Grid.DropTargetType.InsertRowsAfter)
                {
                    e.AllowDrop = false;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Managed rows never open an in-grid editor.
        /// </summary>
        private void OnShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if (e.Row is ManagedAdvancedConstraintModel)
            {
                e.Cancel = true;
            }
        }

        private bool IsEmptyRule(object model)
        {
            return model is EmptyAdvancedConstraintModel;
        }

        private void OnDragLeave(object sender, DragLeaveEventArgs e)
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Focuses the Name column of the view model's current item and selects that cell.
        /// </summary>
        private void ConstraintAddedHandler(object sender, ConstraintAddedEventArgs e)
        {
            RootGrid.CurrentColumn = RootGrid.Columns.GetColumnByFieldName(nameof(AdvancedConstraintModel.Name));

            if (RootGrid.View is TableView view)
            {
                int rowIndex = FindRowHandleByRowObject(RootGrid, ViewModel?.CurrentItem);
                RootGrid.UnselectAll();
                view.FocusedRowHandle = rowIndex;
                RootGrid.SelectItem(rowIndex);
                view?.SelectCell(rowIndex, RootGrid.CurrentColumn as GridColumn);
            }

            if (e.ShowEditor)
            {
                // The editor is opened through the dispatcher at Loaded priority, so it runs after
                // pending higher-priority work such as rendering the new row.
                Dispatcher?.BeginInvoke(new Action(ShowEditor), DispatcherPriority.Loaded);
            }
        }

        private void ShowEditor()
        {
            RootGrid.CurrentColumn.Focus();
            RootGrid.View.ShowEditor(true);
        }

        /// <summary>
        /// Compares rows by reference against each visible handle from 0 to VisibleRowCount-1.
        /// </summary>
        private int FindRowHandleByRowObject(GridControl grid, object row)
        {
            if (row is null)
            {
                // int.MinValue means no match. Callers pass it straight to FocusedRowHandle and
                // SelectCell.
                return int.MinValue;
            }

            for (var i = 0; i < grid.VisibleRowCount; i++)
            {
                if (grid.GetRow(i) == row)
                {
                    return i;
                }
            }

            return int.MinValue;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var tableView = RootGrid.View as TableView;

            if (tableView is null)
            {
                return;
            }

            // Left and Right inside a HighlightExpressionBox with an active editor are raised
            // again as KeyDown on the box itself. Marking the preview handled keeps the grid from
            // moving to another cell, so the caret moves within the text.
            if ((e.Key == Key.Left || e.Key == Key.Right) && e.OriginalSource is HighlightExpressionBox highlightExpressionBox)
            {
                var source = PresentationSource.FromVisual(highlightExpressionBox);

                if (tableView.ActiveEditor != null && source != null)
                {
                    var newEventArgs = new KeyEventArgs(e.KeyboardDevice, source, 0, e.Key)
                    {
                        RoutedEvent = Keyboard.KeyDownEvent
                    };

                    highlightExpressionBox?.RaiseEvent(newEventArgs);
                    e.Handled = true;
                    return;
                }
            }

            // All other keys continue their normal routing.
            e.Handled = false;
        }

        private void OnCustomRowFilter(object sender, RowFilterEventArgs e)
        {

            // Without a view model, every row is shown.
            if (ViewModel is null)
            {
                e.Visible = true;
                e.Handled = true;
                return;
            }

            var row = RootGrid.GetRowByListIndex(e.ListSourceRowIndex);

            // If no row is found for the list index, the event stays unhandled and the grid
            // applies its own filtering.
            if (row != null)
            {
                e.Visible = ViewModel.OnFilter(row);
                e.Handled = true;
            }
        }

        private void RuleClassExpanderLoaded(object sender, RoutedEventArgs e)
        {
            Melnotro.Controls.Wpf.Expander expander = (Melnotro.Controls.Wpf.Expander)sender;

            // Marks the expander as loaded, so SaveRuleClassViewState records changes from now on.
            expander.Tag = true;

            if (!(expander.DataContext is CollectionViewGroup group))
            {
                return;
            }

            string name = group.Name.ToString();

            // With no stored state, the expander keeps its default expanded value.
            if (!ViewModel.ViewStates.GetExpandedRuleClassGroupState(name).HasValue)
            {
                return;
            }

            if (ViewModel.ViewStates.GetExpandedRuleClassGroupState(name) is true)
            {
                expander.IsExpanded = true;
            }

            if (ViewModel.ViewStates.GetExpandedRuleClassGroupState(name) is false)
            {
                expander.IsExpanded = false;
            }
        }

        /// <summary>
        /// Result of IsConversionRequired. None means a plain reorder within one kind, and Denied
        /// means the drop target or dragged set is invalid.
        /// </summary>
        private enum ConversionDirection
        {
            None,
            FromBasicToAdvanced,
            FromAdvancedToBasic,
            Denied
        }
    }
}
