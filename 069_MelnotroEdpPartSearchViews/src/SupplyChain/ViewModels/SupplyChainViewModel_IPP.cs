/*
 * A base view model and its IPP subclass drive the supply-chain panel of a design component. The
 * base holds the read-only flag, the error flag and the Add, Remove and Edit commands; its public
 * load method calls the subclass hook and sets the error flag when the hook throws. The IPP
 * subclass reads its component descriptor from Init, loads part choices through
 * PartChoiceListViewModel_IPP, and sets the empty, unavailable and error states. After a
 * successful load it raises SupplyChainDataLoaded, and in every case it then refreshes
 * VisibleItems, which is cut to the first four items unless the list is expanded. Adding and
 * removing are switched off in this subclass.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartChoice.IPP.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.PartSearch.Views.Properties;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using DXP;

namespace Melnotro.Edp.PartSearch.Views.SupplyChain.ViewModels;

using PartChoice = global::Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice.PartChoice;

/// <summary>
/// Commands are created once in the constructor and rely on RefreshCommands to update their enabled
/// state when isError or CanChangePartChoices changes.
/// </summary>
public abstract class SupplyChainViewModelBase : Melnotro.Controls.Wpf.NotifyPropertyChangedBase, ISupplyChainWpfViewModel
{
    private bool isReadOnly;
    private string errorText = string.Empty;
    private bool isError;
    private bool canChangePartChoices = true;

    protected SupplyChainViewModelBase(bool isReadOnly)
    {
        this.isReadOnly = isReadOnly;

        AddCommand = new Melnotro.Controls.Wpf.SimpleCommand(Add, CanAdd);
        RemoveCommand = new Melnotro.Controls.Wpf.SimpleCommand(Remove, CanRemove);
        EditCommand = new Melnotro.Controls.Wpf.AsyncCommand(Edit, CanEdit);
    }

    /// <summary>
    /// Returns whether data was loaded; an exception thrown here is turned into isError by
    /// LoadSupplyChainDataAsync and rethrown.
    /// </summary>
    protected abstract Task<bool> HandleLoadSupplyChainDataAsync(CancellationToken cancellationToken);
    protected abstract void HandleAdd(IEnumerable<KeyValuePair<PartChoice, ManufacturerPart>> items);
    protected abstract void Remove();

    /// <summary>
    /// The service is looked up on every access, so Add only works once an IModalDialogService is
    /// registered in the default container.
    /// </summary>
    protected static IModalDialogService DialogService => DevExpress.Mvvm.ServiceContainer.Default.GetService<IModalDialogService>();

    protected virtual IDictionary<string, string> ComponentParameters { get; } = null;

    public PartChoiceListViewModelBase PartChoices { get; set; }
    public virtual bool IsEditingInDialog => false;
    /// <summary>
    /// When not read-only, exactly one of the add/remove buttons or the edit button is shown,
    /// chosen by IsEditingInDialog; when read-only, neither is.
    /// </summary>
    public virtual bool ShowAddRemoveButton => !isReadOnly && !IsEditingInDialog;
    public virtual bool ShowEditButton => !isReadOnly && IsEditingInDialog;
    public Melnotro.Controls.Wpf.SimpleCommand AddCommand { get; }
    public Melnotro.Controls.Wpf.SimpleCommand RemoveCommand { get; }
    public ICommand EditCommand { get; }

    public string ErrorText
    {
        get => errorText;
        set => Set(ref errorText, value);
    }

    public void Configure(string parameters)
    {
        SetState(parameters);
    }

    /// <summary>
    /// The "IsReadOnly" parameter is only consulted while the instance is editable, so it can turn
    /// read-only on but never off.
    /// </summary>
    public void SetState(string parameters)
    {
        if (!isReadOnly)
        {
            ParameterListHelper.GetParameterIfExists(new ParameterList(parameters), "IsReadOnly", ref isReadOnly);
        }

        PartChoices?.SetState(parameters);
    }

    public Task<bool> LoadSupplyChainDataAsync()
    {
        return LoadSupplyChainDataAsync(CancellationToken.None);
    }

    /// <summary>
    /// ConfigureAwait(true) resumes on the caller's context, so the flag and RaiseCanExecuteChanged
    /// run there. On failure isError disables Add and Remove through CanAdd and CanRemove before
    /// the exception is rethrown.
    /// </summary>
    public async Task<bool> LoadSupplyChainDataAsync(CancellationToken cancellationToken)
    {
        try
        {
            var isLoaded = await HandleLoadSupplyChainDataAsync(cancellationToken).ConfigureAwait(true);

            isError = false;

            RefreshCommands();

            return isLoaded;
        }
        catch (Exception)
        {
            isError = true;

            RefreshCommands();

            throw;
        }
    }

    /// <summary>
    /// A cancelled dialog or an empty selection ends here; otherwise each selected part is paired
    /// with a new PartChoice created from it, so three selected parts reach HandleAdd as three
    /// pairs.
    /// </summary>
    protected void Add()
    {
        var vm = new AddPartChoiceDialogViewModel(ComponentParameters, true, true);
        if (!DialogService.Open(vm)) return;

        var selectedParts = vm.SelectedParts;
        if (selectedParts == null || selectedParts.Length == 0) return;

        var items = selectedParts
            .Select(part => new KeyValuePair<PartChoice, ManufacturerPart>(PartChoice.Create(part), part))
            .ToArray();

        HandleAdd(items);
    }

    protected virtual bool CanAdd() => !isReadOnly && !isError && CanChangePartChoices;
    protected virtual bool CanRemove() => !isReadOnly && !isError && CanChangePartChoices;

    public string AddButtonToolTip { get; private set; }
    public string RemoveButtonToolTip { get; private set; }

    /// <summary>
    /// The tooltips are auto-properties, so their change notifications are raised by hand here;
    /// commands are refreshed last because CanAdd and CanRemove read this flag.
    /// </summary>
    protected bool CanChangePartChoices
    {
        get => canChangePartChoices;
        set
        {
            canChangePartChoices = value;

            AddButtonToolTip = canChangePartChoices ? null : Resources.DoNotCanUpdatePartChoices;
            RemoveButtonToolTip = canChangePartChoices ? null : Resources.DoNotCanUpdatePartChoices;

            RaisePropertyChanged(nameof(AddButtonToolTip));
            RaisePropertyChanged(nameof(RemoveButtonToolTip));

            RefreshCommands();
        }
    }

    protected virtual bool CanEdit() => !isReadOnly && !isError;

    private void RefreshCommands()
    {
        AddCommand.RaiseCanExecuteChanged();
        RemoveCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// The default does nothing and completes at once.
    /// </summary>
    protected virtual async Task Edit()
    {
        await Task.FromResult<bool>(true);
    }
}

/// <summary>
/// Display-only variant whose add and remove paths are disabled; its list is the IPP part-choice
/// list created in the constructor.
/// </summary>
public class SupplyChainViewModel_IPP : SupplyChainViewModelBase, ISupplyChainWpfViewModel_IPP
{
    private readonly Dispatcher uiDispatcher;

    /// <summary>
    /// Null if PartChoices is ever set to another list type; the constructor sets the IPP type.
    /// </summary>
    public PartChoiceListViewModel_IPP ComponentPartChoices => PartChoices as PartChoiceListViewModel_IPP;

    /// <summary>
    /// Resolved once, when the type is initialized, and shared by every instance.
    /// </summary>
    private static readonly IDxpHelper DxpHelper = ServiceFactory.Instance.GetDxpHelper();

    #region Visual Logic

    private bool isEmpty;
    private bool isNotAvailable;
    private bool canExpand;
    private bool isExpanded;
    private bool canEditSupplierLinks;
    private bool showRanks;

    /// <summary>
    /// Number of items shown while a longer list is collapsed.
    /// </summary>
    private const int ShortViewItemsLimit = 4;

    public bool IsEmpty
    {
        get => isEmpty;
        private set => Set(ref isEmpty, value);
    }

    public bool IsNotAvailable
    {
        get => isNotAvailable;
        private set => Set(ref isNotAvailable, value);
    }

    public ObservableCollection<PartChoiceViewModelBase> VisibleItems { get; }

    public bool CanExpand
    {
        get => canExpand;
        private set => Set(ref canExpand, value);
    }

    public bool IsExpanded
    {
        get => isExpanded;
        // Each set reruns RefreshVisibleItems, switching between the first ShortViewItemsLimit
        // items and the full list.
        set => SetAndRun(ref isExpanded, value, RefreshVisibleItems);
    }

    public bool CanEditSupplierLinks
    {
        get => canEditSupplierLinks;
        private set => Set(ref canEditSupplierLinks, value);
    }

    public bool ShowRanks
    {
        get => showRanks;
        private set => Set(ref showRanks, value);
    }

    public Melnotro.Controls.Wpf.SimpleCommand EditSupplierLinksCommand { get; }

    #endregion

    /// <summary>
    /// Raised only after a successful load, before the finally block refreshes VisibleItems;
    /// StockAndPriceViewModel_IPP.Update listens here.
    /// </summary>
    public event Action SupplyChainDataLoaded;

    public SupplyChainViewModel_IPP(bool isReadOnly) : base(isReadOnly)
    {
        PartChoices = new PartChoiceListViewModel_IPP();
        VisibleItems = new ObservableCollection<PartChoiceViewModelBase>();

        EditSupplierLinksCommand = new Melnotro.Controls.Wpf.SimpleCommand(() =>
        {
            DxpHelper.EditComponentSupplierLinks();
        }, () => CanEditSupplierLinks);

        // Captured from the constructing thread; the load paths send their UI updates to this
        // dispatcher, so it should be the UI thread's.
        uiDispatcher = Dispatcher.CurrentDispatcher;
    }

    /// <summary>
    /// HandleLoadSupplyChainDataAsync reads the descriptor stored here to decide on ranks and
    /// supplier-link editing.
    /// </summary>
    public void Init(DesignComponentDescriptorBase componentDescriptor)
    {
        ComponentPartChoices.ComponentDescriptor = componentDescriptor;
        ComponentPartChoices.IsEditable = false;
    }

    /// <summary>
    /// Cancellation requested before the start throws out of the method; any exception during
    /// loading is caught, shown as ErrorText and returned as false, so the base class's isError
    /// stays false. Flags are reset first so states from a previous load don't linger.
    /// </summary>
    protected override async Task<bool> HandleLoadSupplyChainDataAsync(CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        IsEmpty = false;
        IsNotAvailable = false;
        ErrorText = string.Empty;
        CanExpand= false;
        CanEditSupplierLinks = false;
        
        var designDescriptor = ComponentPartChoices.ComponentDescriptor;
        var isManaged = designDescriptor is ManagedDesignComponentDescriptor;
        var isUnmanaged = designDescriptor is UnmanagedDesignComponentDescriptor;

        // Ranks are shown only for managed descriptors; supplier links become editable only for a
        // loaded unmanaged one.
        ShowRanks = isManaged;

        try
        {
            var isLoaded = await ComponentPartChoices.LoadDataAsync(cancellationToken, true).ConfigureAwait(true);

            // Loaded with no items sets IsEmpty; not loaded sets IsNotAvailable; loaded with items
            // sets neither.
            IsEmpty = isLoaded && !ComponentPartChoices.Items.Any();
            IsNotAvailable = !isLoaded;

            CanEditSupplierLinks = isLoaded && isUnmanaged;

            if (isLoaded)
            {
                SupplyChainDataLoaded?.Invoke();
            }

            return isLoaded;
        }
        catch (Exception e)
        {
            uiDispatcher.Invoke(() =>
            {
                ErrorText = e.Message;
                IsEmpty = false;
                IsNotAvailable = false;
            });

            return false;
        }
        finally
        {
            // Runs for success, failure and error alike, so the supplier-link command and the
            // visible items always match the final state.
            uiDispatcher.Invoke(() =>
            {
                EditSupplierLinksCommand.RaiseCanExecuteChanged();
                RefreshVisibleItems();
            });
        }
    }

    /// <summary>
    /// Never reached through the Add command, because CanAdd returns false in this class.
    /// </summary>
    protected override void HandleAdd(IEnumerable<KeyValuePair<PartChoice, ManufacturerPart>> items)
    {
        throw new NotSupportedException();
    }

    protected override void Remove()
    {
        throw new NotSupportedException();
    }

    protected override bool CanAdd()
    {
        return false;
    }

    protected override bool CanRemove()
    {
        return false;
    }

    /// <summary>
    /// Example: with six items and the list collapsed, CanExpand is true and four are shown; when
    /// expanded all six are shown; with four items CanExpand is false and all four are shown. When
    /// unavailable or in error, the list is emptied.
    /// </summary>
    private void RefreshVisibleItems()
    {
        if (IsNotAvailable || !string.IsNullOrEmpty(ErrorText))
        {
            CanExpand = false;
            VisibleItems.Clear();
            return;
        }

        var items = ComponentPartChoices.Items;

        CanExpand = items.Count > ShortViewItemsLimit;

        if (CanExpand && !IsExpanded)
        {
            VisibleItems.Assign(items.Take(ShortViewItemsLimit));
        }
        else
        {
            VisibleItems.Assign(items);
        }
    }
}
