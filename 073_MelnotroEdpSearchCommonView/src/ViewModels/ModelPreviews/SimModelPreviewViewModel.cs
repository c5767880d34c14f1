/*
 * Loads the simulation model previews for a component and shows the text of the selected one.
 * ShowAsync loads them once. For managed or server components each preview's file is read as
 * server content with revision details, and for local components it is read as local content
 * without them. Selecting a simulation copies its text into ModelText and recomputes IsVisible.
 * Configured visibility is kept in a SharedAppearanceViewModel shared with other panes, while
 * HostHeight is a plain property of this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.Search.Common.X2.SimModelSupport;
using Melnotro.Edp.UI.Classes;
using Melnotro.Edp.UI.Interfaces;
using Melnotro.Common.Wpf;
using Melnotro.Edp.UI.Controls;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class SimModelPreviewViewModel : BasePreviewViewModel<SimPreview>
{
    private readonly SharedAppearanceViewModel sharedAppearance;
    public ObservableCollectionEx<SimModelContentViewModel> Simulations { get; } = new();
    public override bool IsConfiguredVisible
    {
        get => sharedAppearance.ShowSimulations;
        set
        {
            if (sharedAppearance.ShowSimulations != value)
            {
                sharedAppearance.ShowSimulations = value;
                OnPropertyChanged(nameof(IsConfiguredVisible));
            }         
        }
    }
    public bool IsVisible
    {
        get => isVisible;
        set => Set(ref isVisible, value);
    }

    /// <summary>
    /// Starts false, so the pane stays hidden until a selection supplies text or there are several
    /// simulations.
    /// </summary>
    private bool isVisible;

    public override double HostHeight{ get; set; }
    public string ModelText
    {
        get => modelText;
        set
        {
            modelText = value;
            OnPropertyChanged(nameof(ModelText));
        }
    }

    private string modelText;
    public string CurrentComponentDesignItemId { get; }

    public SimModelContentViewModel CurrentSimulation
    {
        get => currentSimulation;
        set => SetAndRun(ref currentSimulation, value, SelectedModelChanged);
    }

    public override int SelectedIndex => Simulations.IndexOf(CurrentSimulation);

    public int SelectedIndexDisplay => SelectedIndex + 1;

    private SimModelContentViewModel currentSimulation;

    public bool HasMoreThanOne => Simulations.Count > 1;


    public SimModelPreviewViewModel(
        AsyncLazy<IList<SimPreview>> lazyGetPreviews,
        bool isManaged,
        bool isServerModel,
        string componentName,
        ISelectedPinsHost selectedPinsHost,
        Action updatePreviews,
        ICommand startDragDropCommand,
        SharedAppearanceViewModel sharedAppearance)
        : base(lazyGetPreviews, isManaged, isServerModel, selectedPinsHost, updatePreviews, startDragDropCommand)
    {
        // Only local components keep the component name as their design item id; for managed and
        // server components it stays null.
        if (!isManaged && !isServerModel)
        {
            CurrentComponentDesignItemId = componentName;
        }       
        this.sharedAppearance = sharedAppearance;
    }
    
    public override async void Show()
    {
        await ExecuteTaskAsync(ShowAsync);
    }

    public override async Task ShowAsync()
    {
        if (IsLoaded)
        {
            return;
        }

        // IsLoaded is set after the awaited load, so later calls return early; LoadModelInfoAsync
        // stores exceptions in Error rather than throwing them.
        await ExecuteTaskAsync(LoadModelInfoAsync);
        IsLoaded = true;
    }

    private async Task LoadModelInfoAsync()
    {
        try
        {
            if (GetPreviewsAsync is null)
            {
                return;
            }

            var simPreviews = await GetPreviewsAsync;
            if (simPreviews is null || simPreviews.Count == 0)
            {
                return;
            }

            // Change events are suppressed while the list is cleared and refilled, and the block
            // stays open across each awaited file read.
            using (Simulations.DeclareSuppressChangeEventsBlock())
            {
                Simulations.Clear();
                foreach (var simPreview in simPreviews)
                {
                    Simulations.Add((await GetSimModelViewModel(simPreview)));
                }
            }

            // Selects the first simulation, which runs SelectedModelChanged to fill ModelText and
            // IsVisible.
            CurrentSimulation = Simulations.FirstOrDefault();
            HasModels = true;
        }
        catch (Exception e)
        {
            Error = e.GetErrorMessage();
        }
    }

    private async Task<SimModelContentViewModel> GetSimModelViewModel(SimPreview simPreview)
    {
        // Managed and server models are read as server content and get revision info. Local models
        // are read with the display name and get none, so their HasRevisionInfo is false.
        if (IsManaged || IsServerModel)
        {
            var modelContent =  SimModelFile.ReadServerSimModelContent(await simPreview.FilePath.Value);
            return new SimModelContentViewModel(simPreview.DisplayName, modelContent, new RevisionInfoViewModel(simPreview.RevisionInfo));
        }
        else
        {
            var modelContent =  SimModelFile.ReadLocalSimModelContent(await simPreview.FilePath.Value,simPreview.DisplayName);
            return new SimModelContentViewModel(simPreview.DisplayName, modelContent);
        }
    }

    private void SelectedModelChanged()
    {
        ModelText = CurrentSimulation?.ModelText;
        // Visible when the selection has text or there is more than one simulation to choose from:
        // a single simulation with empty text hides the pane, while two simulations show it even
        // if both texts are empty.
        IsVisible = !string.IsNullOrEmpty(ModelText) || Simulations.Count() > 1;
        OnPropertyChanged(nameof(SelectedIndexDisplay));
    }
}
