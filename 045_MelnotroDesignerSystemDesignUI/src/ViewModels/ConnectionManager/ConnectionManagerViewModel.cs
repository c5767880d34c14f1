/*
 * Dialog view model for editing connection address models. Initialize loads the models into a
 * grouped, filtered view. Edits are wrapped as IUserAction objects and run through the injected
 * IActionAggregator, which keeps undo and redo history and per-item changes. After each action the
 * current item is re-assigned, the view is refreshed, and commands are requeried so bound controls
 * re-read state. ApplyChanges walks the items to build the list of UserActionResult records that
 * GetResult hands back. The view-only feature flag disables every editing command.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI.Messages;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.ConnectionManager
{
    [ViewModel(DialogType.ConnectionManager)]
    public sealed class ConnectionManagerViewModel : DialogItemsViewModel<ConnectionAddressModel>
    {
        private readonly IActionAggregator actionAggregator;
        /// <summary>
        /// Null until ApplyChanges fills it, and set back to null by CancelChanges; GetResult
        /// returns it as it stands.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Models.ConnectionManager.UserActionResult> result;
        /// <summary>
        /// Read by FilterChangedItems through the field, so the view must be refreshed after it
        /// changes.
        /// </summary>
        private bool showChangesOnly;
        private bool isMatedPinShow;
        private ICommand showHideMatedPinCommand;
        private ICommand makeReportCommand;
        private ICommand showHideChangesOnlyCommand;
        private ICommand renameNetCommand;
        private ICommand undoCommand;
        private ICommand redoCommand;
        private ICommand revertChangesCommand;
        private ICommand confirmCommand;
        private ICommand revertCommand;
        private ICommand swapCommand;
        private ICommand swapWireCommand;
        private ICommand renameInternalNetCommand;
        private ISaveFileDialogService saveFileDialogService;
        private RT_ProductFeatureInterfaces.ISystemFeatures systemFeatures;

        /// <summary>
        /// Queried on every call, so each CanX method reflects the feature state at the time it is
        /// asked.
        /// </summary>
        private bool IsViewOnly => systemFeatures.SystemLevelDesignViewOnly();

        public ObservableCollection<ConnectionAddressModel> SelectedItems { get; } =
            new ObservableCollection<ConnectionAddressModel>();

        [ImportingConstructor]
        public ConnectionManagerViewModel(IActionAggregator history)
        {
            Title = "Connection Manager";
            this.actionAggregator = history;
            // Selection changes alter CanResolveConflict, which depends on SelectedItems.Count.
            SelectedItems.CollectionChanged += OnSelectedItemsChanged;
            systemFeatures = EDP.GlobalVars.ProductFeatures.GetSystemFeatures();
        }

        /// <summary>
        /// Created on first use and then reused, so the default file name is fixed at that first
        /// use.
        /// </summary>
        private ISaveFileDialogService SaveFileDialogService => saveFileDialogService ??=
            new SaveFileDialogService
            {
                Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                DefaultFileName = $"Report-{DateTime.Today:yyyy-MM-dd}",
                DefaultExt = ".xlsx",
            };
        
        public override Type ExpectedType => typeof(IEnumerable<ConnectionAddressModel>);

        /// <summary>
        /// Clearing the history first means undo cannot reach actions from an earlier opening of
        /// the dialog. A parameter of any other type leaves the list empty. The refresh reapplies
        /// grouping and filtering, and the current item is cleared.
        /// </summary>
        public override void Initialize(object parameters)
        {
            actionAggregator.Reset();
            Items.Clear();

            if (parameters is IEnumerable<ConnectionAddressModel> t)
            {
                Items.AddRange(t);
            }
            
            ItemsView.Refresh();
            CurrentItem = null;
        }

        public override string AcceptButtonContent => "Apply Changes";

        /// <summary>
        /// Groups rows by ConnectionName and installs the changes-only filter on the default view.
        /// </summary>
        protected override ICollectionView GetDefaultView()
        {
            ICollectionView result = base.GetDefaultView();
            result.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ConnectionAddressModel.ConnectionName)));
            result.Filter = FilterChangedItems;
            return result;
        }

        protected override void OnCurrentItemChanged()
        {
            base.OnCurrentItemChanged();
            OnPropertyChanged(nameof(CanResolveConflict));
        }

        /// <summary>
        /// A null entry is hidden. When ShowChangesOnly is false, every item passes. When it is
        /// true, only items that are resolved, conflicting or changed pass; for example, an item
        /// with all three flags false is hidden.
        /// </summary>
        private bool FilterChangedItems(object entry)
        {
            if (entry == null)
            {
                return false;
            }

            ConnectionAddressModel r = (ConnectionAddressModel)entry;
            return !showChangesOnly || r.IsResolved || r.HasConflict || r.IsChanged;
        }
        
        public ICommand ShowHideChangesOnlyCommand => showHideChangesOnlyCommand ??=
            new RelayCommand<object>(ShowHideChangesOnly, p => true);

        public bool ShowChangesOnly
        {
            get { return showChangesOnly; }
            set { SetAndNotify(ref showChangesOnly, value, nameof(ShowChangesOnly)); }
        }

        private void ShowHideChangesOnly(object obj)
        {
            ShowChangesOnly = !ShowChangesOnly;
            ItemsView.Refresh();
        }
        
        public ICommand ShowHideMatedPinCommand => showHideMatedPinCommand ??=
            new RelayCommand<object>(ShowHideMatedPin, s => true);

        public void ShowHideMatedPin(object param) => IsMatedPinShow = !IsMatedPinShow;

        public ICommand MakeReportCommand => makeReportCommand ??= new RelayCommand<object>(MakeReport, p => true);
        
        /// <summary>
        /// The message carries the chosen full path. If the dialog is cancelled, nothing is sent.
        /// </summary>
        private void MakeReport(object param)
        {
            if (SaveFileDialogService.ShowDialog())
            {
                Messenger.Send(new SaveFileMessage(this, saveFileDialogService.GetFullFileName()));
            }
        }

        public bool IsMatedPinShow
        {
            get => isMatedPinShow;
            set => SetAndNotify(ref isMatedPinShow, value, nameof(IsMatedPinShow));
        }

        public ICommand RenameNetCommand => renameNetCommand ??= new RelayCommand<object>(RenameNet, CanRenameNet);

        /// <summary>
        /// The parameter is either a ModuleNetModel (or null) or a Tuple of model and typed name.
        /// In the tuple form, an unchanged name disables the command. Otherwise the model must
        /// exist, be neither empty nor conflicting, the current item must have no proposed-value
        /// errors, and the net name must differ from the current item's WireNetName. For example, a
        /// net named "A" with wire net "A" returns false.
        /// </summary>
        private bool CanRenameNet(object parameter)
        {
            if (IsViewOnly)
            {
                return false;
            }

            ModuleNetModel netModel;
            if (parameter is ModuleNetModel || parameter == null)
            {
                netModel = (ModuleNetModel)parameter;
            }
            else
            {
                Tuple<object, string> t = (Tuple<object, string>)parameter;
                netModel = (ModuleNetModel)t.Item1;
                string netName = t.Item2;
                if (netModel.NetName == netName)
                {
                    return false;
                }
            }

            return netModel != null
                   && CurrentItem?.HasProposedValueValidationErrors != true
                   && !netModel.IsEmptyModel
                   && !netModel.HasConflict
                   && netModel.NetName != CurrentItem?.WireNetName;
        }

        /// <summary>
        /// In the model form, the net takes the current item's WireNetName. In the tuple form, it
        /// takes the typed name. Nothing happens when the name is empty or there is no current
        /// item.
        /// </summary>
        private void RenameNet(object parameter)
        {
            ModuleNetModel netModel;
            string newNetName;
            if (parameter is ModuleNetModel)
            {
                netModel = (ModuleNetModel)parameter;
                newNetName = CurrentItem?.WireNetName;
            }
            else
            {
                Tuple<object, string> t = (Tuple<object, string>)parameter;
                netModel = (ModuleNetModel)t.Item1;
                newNetName = t.Item2;
                if (netModel.NetName == newNetName)
                {
                    return;
                }
            }

            if (netModel != null && CurrentItem != null && !string.IsNullOrEmpty(newNetName))
            {
                RenameAction action = new RenameAction(CurrentItem, netModel, newNetName);
                actionAggregator.Do(action);
            }
        }

        public ICommand UndoCommand => undoCommand ??= new RelayCommand<object>(Undo, CanUndo);

        /// <summary>
        /// Re-assigning the current item makes bindings on it re-read the undone state, and the
        /// requery re-evaluates every CanExecute.
        /// </summary>
        private void Undo(object obj)
        {
            actionAggregator.Undo();
            InvalidateCurrentItem();
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanUndo(object obj) => !IsViewOnly && actionAggregator.CanUndo;

        public ICommand RedoCommand => redoCommand ??= new RelayCommand<object>(Redo, CanRedo);

        private void Redo(object obj)
        {
            actionAggregator.Redo();
            InvalidateCurrentItem();
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanRedo(object obj) => !IsViewOnly && actionAggregator.CanRedo;

        public ICommand RevertChangesCommand =>
            revertChangesCommand ??= new RelayCommand<ModuleNetModel>(RevertChanges, CanRevertChanges);

        /// <summary>
        /// The command parameter is ignored; only the changes recorded for the current item are
        /// reset.
        /// </summary>
        private void RevertChanges(object obj)
        {
            var current = CurrentItem;
            actionAggregator.ResetSourceChanges(current);
            InvalidateCurrentItem();
            CommandManager.InvalidateRequerySuggested();
        }

        public ICommand RenameInternalNetCommand => renameInternalNetCommand ??=
            new RelayCommand<object>(RenameInternalName, parameter => true);

        /// <summary>
        /// Item2 of the tuple is the new internal net name. Renaming to the current WireNetName
        /// records no action. This path goes through DoActionImpl, so the view is also refreshed.
        /// </summary>
        private void RenameInternalName(object parameter)
        {
            if (CurrentItem != null && parameter != null)
            {
                string newNetName = ((Tuple<object, string>)parameter).Item2;
                if (CurrentItem.WireNetName == newNetName)
                {
                    return;
                }

                DoActionImpl(new RenameInternalNetAction(CurrentItem, newNetName));
            }
        }

        /// <summary>
        /// True only with a current item and exactly one selected row. It is re-notified from
        /// OnCurrentItemChanged and from selection changes.
        /// </summary>
        public bool CanResolveConflict => CurrentItem != null && SelectedItems.Count == 1;

        public ICommand ConfirmCommand => confirmCommand ??=
            new RelayCommand<ModuleNetModel>(
                (model) => { DoAction(model, typeof(ConfirmAction)); },
                CanResolveConflictAction);

        public ICommand RevertCommand => revertCommand ??=
            new RelayCommand<ModuleNetModel>(
                (model) => { DoAction(model, typeof(RevertAction)); },
                CanResolveConflictAction);

        /// <summary>
        /// Команда меняющая значения модулей местами.
        /// </summary>
        public ICommand SwapCommand => swapCommand ??= new RelayCommand<ModuleNetModel>(
            (model) => { DoAction(model, typeof(SwapAction)); },
            CanResolveConflictAction);

        public ICommand SwapWireCommand => swapWireCommand ??= new RelayCommand<ModuleNetModel>(
            (model) => { DoAction(model, typeof(SwapWireAction)); },
            CanResolveConflictAction);

        /// <summary>
        /// Creates and executes the new action based on model and action type.
        /// </summary>
        /// <param name="netModel">Net we performing action for.</param>
        /// <param name="actionType">Type of action to create.</param>
        private void DoAction(ModuleNetModel netModel, Type actionType)
        {
            // A null model or current item does nothing. A null action from CreateAction is
            // skipped, so nothing enters the history.
            if (netModel != null && CurrentItem != null)
            {
                var action = CreateAction(netModel, actionType);
                if (action != null)
                {
                    DoActionImpl(action);
                }
            }
        }

        private IUserAction CreateAction(ModuleNetModel netModel, Type actionType)
        {
            // The user is asked every time an action is created, and the answer becomes the last
            // argument passed to ActionFactory along with a snapshot of all items.
            var result = MessageBox.Show(
                "Do you want to resolve all similar conflict in connection ?",
                "Confirmation",
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Question);

            return ActionFactory.CreateAction(
                CurrentItem, Items.ToArray(), netModel, actionType, result == System.Windows.MessageBoxResult.Yes);
        }

        /// <summary>
        /// The order matters: the action changes the models, the current item is re-assigned so its
        /// bindings update, the view is refreshed because the filter result may change, and then
        /// commands are requeried.
        /// </summary>
        private void DoActionImpl(IUserAction action)
        {
            actionAggregator.Do(action);
            InvalidateCurrentItem();
            ItemsView.Refresh();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Assigning null first gives the setter two real changes instead of re-assigning the same
        /// object, so the change handling runs even though the item is unchanged.
        /// </summary>
        private void InvalidateCurrentItem()
        {
            var current = CurrentItem;
            CurrentItem = null;
            CurrentItem = current;
        }

        private bool CanRevertChanges(ModuleNetModel netModel) =>
            !IsViewOnly && CurrentItem != null && actionAggregator.HaveChangesForItem(CurrentItem);

        /// <summary>
        /// The net must carry a conflict that is not yet resolved; the property pattern is false
        /// for a null model.
        /// </summary>
        private bool CanResolveConflictAction(ModuleNetModel netModel) =>
            !IsViewOnly && CurrentItem != null && netModel is { HasConflict: true, IsResolved: false };

        /// <summary>
        /// Applying needs edit rights, at least one changed or internally renamed item, and a
        /// non-empty undo history.
        /// </summary>
        protected override bool CanApplyChanges(object args) =>
            !IsViewOnly && Items.Any(r => r.IsChanged || r.IsNetNameChanged) && actionAggregator.CanUndo;

        private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => OnPropertyChanged(nameof(CanResolveConflict));

        /// <summary>
        /// The first pass reports resolved conflicts on each side of conflicting items, To before
        /// From; that order decides which side's swapped pins are kept. The second pass reports
        /// external renames per side and internal renames. An item that both conflicts and has a
        /// renamed internal net is visited by both passes. The result is stored before the base
        /// call so GetResult can return it.
        /// </summary>
        protected override void ApplyChanges(object args)
        {
            var settledConflicts = new System.Collections.Generic.List<ModuleNetConflict>();
            var userActionResults = new System.Collections.Generic.List<Models.ConnectionManager.UserActionResult>();

            //resolved conflicts
            foreach (var item in Items.Where(i => i.HasConflict))
            {
                if (item.ToModuleNet?.Conflict != null && item.ToModuleNet.IsResolved)
                {
                    AddResolvedConflict(item, item.ToModuleNet, userActionResults, settledConflicts);
                }

                if (item.FromModuleNet?.Conflict != null && item.FromModuleNet.IsResolved)
                {
                    AddResolvedConflict(item, item.FromModuleNet, userActionResults, settledConflicts);
                }
            }

            //changed Net.
            foreach (var item in Items.Where(i => (i.IsChanged && !i.HasConflict) || i.IsNetNameChanged))
            {
                if (item.ToModuleNet != null && item.ToModuleNet.IsNetNameChanged)
                {
                    AddRenamedNetAction(item, item.ToModuleNet, userActionResults);
                }

                if (item.FromModuleNet != null && item.FromModuleNet.IsNetNameChanged)
                {
                    AddRenamedNetAction(item, item.FromModuleNet, userActionResults);
                }

                if (item.IsNetNameChanged)
                {
                    AddRenameInternalNetName(userActionResults, item);
                }
            }

            result = userActionResults.ToArray();
            base.ApplyChanges(args);
        }

        private static void AddRenameInternalNetName(
            System.Collections.Generic.List<Models.ConnectionManager.UserActionResult> userActionResults,
            ConnectionAddressModel source)
        {
            userActionResults.Add(new RenameInternalNetName()
            {
                ConnectionId = source.Id,
                Value = source.WireNetName,
                PhysicalConnectionId = source.PhysicalConnectionId
            });
        }

        private void AddRenamedNetAction(
            ConnectionAddressModel model,
            ModuleNetModel moduleNetModel,
            System.Collections.Generic.List<Models.ConnectionManager.UserActionResult> userActionResults)
        {
            userActionResults.Add(new RenamedExternalNetName
            {
                ConnectionId = model.Id,
                PinId = moduleNetModel.PinId,
                Value = moduleNetModel.NetName
            });
        }

        /// <summary>
        /// A null ResolveType is reported as Confirm. For a pair conflict already listed in
        /// settledConflicts, SwappedPins is sent empty. For example, if the To side was resolved by
        /// SwapWire, its PairConflict is recorded. When the From side's CurrentConflict is that
        /// same pair, its pins are not reported a second time. Conflicts of any other kind carry no
        /// swapped pins.
        /// </summary>
        private void AddResolvedConflict(
            ConnectionAddressModel model,
            ModuleNetModel moduleNetModel,
            System.Collections.Generic.List<Models.ConnectionManager.UserActionResult> resolvedConflicts,
            System.Collections.Generic.List<ModuleNetConflict> settledConflicts)
        {
            if (moduleNetModel.Conflict is ModuleNetPairConflict pairConflict)
            {
                resolvedConflicts.Add(new ResolvedConflict
                {
                    ConnectionId = model.Id,
                    ConflictId = pairConflict.CurrentConflict.Id,
                    ResolveType = pairConflict.ResolveType ?? ResolveType.Confirm,
                    Value = pairConflict.CurrentConflict.ResolvedValue,
                    SwappedPins = settledConflicts.Contains(pairConflict.CurrentConflict)
                        ? new System.Collections.Generic.Dictionary<int, string>()
                        : pairConflict.SwappedPinsIds
                });

                if (pairConflict.ResolveType == ResolveType.SwapWire)
                {
                    settledConflicts.Add(pairConflict.PairConflict);
                }
            }
            else
            {
                ModuleNetConflict conflict = (ModuleNetConflict)moduleNetModel.Conflict;
                resolvedConflicts.Add(new ResolvedConflict
                {
                    ConnectionId = model.Id,
                    ConflictId = conflict.Id,
                    ResolveType = conflict.ResolveType ?? ResolveType.Confirm,
                    Value = conflict.ResolvedValue
                });
            }
        }

        /// <summary>
        /// Null before ApplyChanges has run and after CancelChanges.
        /// </summary>
        public override object GetResult() => result;

        /// <summary>
        /// Clearing the result first makes a cancelled dialog report null even after an earlier
        /// apply.
        /// </summary>
        protected override void CancelChanges(object args)
        {
            result = null;
            base.CancelChanges(args);
        }
    }
}
