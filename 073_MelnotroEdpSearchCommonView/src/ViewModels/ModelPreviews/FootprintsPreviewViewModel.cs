/*
 * Builds the list of PCB footprint previews for a component and tracks which one is current.
 * Previews come from a lazily awaited source, which is either a list of PcbPreview or the
 * Footprints of a ComponentDetails. ShowAsync loads them once, wraps each in a
 * PcbFootprintRevisionViewModel and picks a default footprint as current. Each footprint receives
 * GetIsCurrent so it can compare itself with the current one, and changing CurrentFootprint
 * notifies every footprint and any CurrentChanged listeners. Visibility and host height are kept
 * in a SharedAppearanceViewModel shared with other panes, and changes made to it are passed back
 * here as property notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.UI.Classes;
using Melnotro.Edp.UI.Controls;
using Melnotro.Edp.UI.Interfaces;
using Melnotro.Edp.UI.ViewModels;
using Melnotro.Common.Wpf;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class FootprintsPreviewViewModel : BasePreviewViewModel<PcbPreview>
{
    /// <summary>
    /// Captured once, from the thread that first initializes this type; LoadFootprintsAsync
    /// replaces Footprints through it.
    /// </summary>
    private static readonly Dispatcher Dispatcher = Dispatcher.CurrentDispatcher;
    private readonly SharedAppearanceViewModel sharedAppearance;
    public bool IsVisible
    {
        get => isVisible;
        set => Set(ref isVisible, value);
    }

    private bool isVisible = true;

    public Melnotro.Controls.Wpf.ObservableCollectionEx<PcbFootprintRevisionViewModel> Footprints { get; } = new();

    public FootprintsPreviewViewModel(
        AsyncLazy<IList<PcbPreview>> lazyGetPreviews,
        bool isManaged,
        bool isServerModel,
        ISelectedPinsHost selectedPinsHost,
        Action updatePreviews,
        bool isSchLib,
        bool canEdit,
        Action<string> edit,
        ICommand startDragDropCommand,
        SharedAppearanceViewModel sharedAppearance,
        bool isVisible)
        : base(lazyGetPreviews, isManaged, isServerModel, selectedPinsHost, updatePreviews, startDragDropCommand)
    {
        IsSchLib = isSchLib;
        CanEdit = canEdit;
        // The command reads SelectedGuid when it runs, so it edits whichever footprint is current
        // at that moment, passing null if none is.
        EditSelectedCommand = new SimpleCommand(() => edit(SelectedGuid));
        this.sharedAppearance = sharedAppearance ?? throw new ArgumentNullException(nameof(sharedAppearance));
        sharedAppearance.PropertyChanged += SharedAppearance_PropertyChanged;
        IsVisible = isVisible;
    }

    /// <summary>
    /// Adapts a ComponentDetails source by awaiting it and taking its Footprints; a null source or
    /// null details yields no previews. With this constructor CanEdit stays false and
    /// EditSelectedCommand stays null.
    /// </summary>
    public FootprintsPreviewViewModel(
        AsyncLazy<ComponentDetails> lazyGetDetails,
        bool isManaged,
        bool isServerModel,
        ISelectedPinsHost selectedPinsHost,
        Action updatePreviews, 
        bool isSchLib,
        ICommand startDragDropCommand, 
        SharedAppearanceViewModel sharedAppearance)
        : base(lazyGetDetails != null
                   ? new AsyncLazy<IList<PcbPreview>>(async () => (await lazyGetDetails)?.Footprints)
                   : null, 
               isManaged, isServerModel, selectedPinsHost, updatePreviews, startDragDropCommand)

    {
        IsSchLib = isSchLib;
        this.sharedAppearance = sharedAppearance ?? throw new ArgumentNullException(nameof(sharedAppearance));
        sharedAppearance.PropertyChanged += SharedAppearance_PropertyChanged;
    }

    public PcbFootprintRevisionViewModel CurrentFootprint
    {
        get => currentFootprint;
        set => SetAndRun(ref currentFootprint, value, OnCurrentChanged);
    }

    private PcbFootprintRevisionViewModel currentFootprint;

    public event EventHandler CurrentChanged;


    /// <summary>
    /// Computed from the list, so it is -1 when no footprint is current or the current one is not
    /// in Footprints.
    /// </summary>
    public override int SelectedIndex => Footprints.IndexOf(CurrentFootprint);

    /// <summary>
    /// One-based for display: index 2 shows as 3, and the -1 of no selection shows as 0.
    /// </summary>
    public int SelectedIndexDisplay => SelectedIndex + 1;
    public string SelectedGuid => CurrentFootprint?.FootprintData.Guid;

    public string SelectedName => CurrentFootprint?.Name;


    public bool HasMoreThanOne => Footprints.Count > 1;

    public bool IsSchLib { get; }

    public ICommand EditSelectedCommand { get; }

    public bool CanEdit { get; }

    public override async void Show()
    {
        await ExecuteTaskAsync(ShowAsync);
    }

    /// <summary>
    /// IsLoaded is set after the awaited load, so later calls return early; LoadFootprintsAsync
    /// stores exceptions in Error rather than throwing them.
    /// </summary>
    public override async Task ShowAsync()
    {
        if (IsLoaded)
        {
            return;
        }

        await ExecuteTaskAsync(LoadFootprintsAsync);
        IsLoaded = true;
    }

    private async Task LoadFootprintsAsync()
    {
        try
        {
            if (GetPreviewsAsync is null)
            {
                return;
            }

            var previews = await GetPreviewsAsync;
            if (previews is null || previews.Count == 0)
            {
                return;
            }

            var footprints = new List<PcbFootprintRevisionViewModel>();

            foreach (var pcbPreview in previews)
            {
                var footprintData = new PcbFootprintData
                {
                    PcbPreviewModel = new PreviewInfo(pcbPreview.Pattern, pcbPreview.FilePath),
                    Name = pcbPreview.Name,
                    Description = pcbPreview.Description,
                    PinMap = pcbPreview.PinMap,
                    Guid = pcbPreview.Guid,
                    SelectedPins = SelectedPins
                };

                // Revision info is attached only for managed components, and
                // PcbFootprintRevisionViewModel.IsManaged later tests exactly that.
                var footprint = new PcbFootprintRevisionViewModel(
                    footprintData,
                    GetIsCurrent,
                    IsManaged ? new RevisionInfoViewModel(pcbPreview.RevisionInfo) : null,
                    pcbPreview.IsDefault);

                footprints.Add(footprint);
            }

            Dispatcher.Invoke(() => Footprints.ReplaceAll(footprints));
            // The list cannot be empty here, because every preview adds one footprint. The first
            // default wins, otherwise the first entry: with three previews and only the second
            // marked default, the second becomes current. Setting the property runs
            // OnCurrentChanged.
            CurrentFootprint = footprints.FirstOrDefault(fp => fp.IsDefault) ?? footprints.First();

            HasModels = true;

            // HasMoreThanOne is computed from Footprints.Count, so it is raised by hand after the
            // list is replaced.
            RaisePropertyChanged(nameof(HasMoreThanOne));
        }
        catch (Exception e)
        {
            Error = e.GetErrorMessage();
        }
    }

    /// <summary>
    /// Compares against the field, so each footprint sees the selection as it is at the moment it
    /// asks.
    /// </summary>
    private bool GetIsCurrent(PcbFootprintViewModel footprint) => footprint.Equals(currentFootprint);

    private void OnCurrentChanged()
    {
        // Iterates a snapshot so the loop does not enumerate Footprints directly while each
        // footprint reacts.
        foreach (var footprint in Footprints.ToList())
        {
            footprint.OnCurrentChanged();
        }

        CurrentChanged?.Invoke(this, EventArgs.Empty);
        // SelectedIndex and its display form are computed, so they need explicit notifications.
        RaisePropertyChanged(nameof(SelectedIndex));
        RaisePropertyChanged(nameof(SelectedIndexDisplay));
    }

    /// <summary>
    /// Backed by the shared appearance, so toggling it here changes every view bound to that
    /// object; the notification is raised only when the value actually changes.
    /// </summary>
    public override bool IsConfiguredVisible
    {
        get => sharedAppearance.ShowFootprints;
        set
        {
            if (sharedAppearance.ShowFootprints != value)
            {
                sharedAppearance.ShowFootprints = value;
                OnPropertyChanged(nameof(IsConfiguredVisible));
            }          
        }
    }

    public override  double HostHeight
    {
        get => sharedAppearance.FootprintHostHeight;
        set
        {
            if (sharedAppearance.FootprintHostHeight != value)
            {
                sharedAppearance.FootprintHostHeight = value;
                OnPropertyChanged(nameof(HostHeight));
            }
        }
    }

    private void SharedAppearance_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Height and visibility changes made elsewhere are relayed to this pane.
        if (e.PropertyName == nameof(SharedAppearanceViewModel.FootprintHostHeight))
        {
            OnPropertyChanged(nameof(HostHeight));
        }
        else if (e.PropertyName == nameof(SharedAppearanceViewModel.ShowFootprints))
        {
            OnPropertyChanged(nameof(IsConfiguredVisible));
        }
    }
}
