/*
 * Carries what is needed to build a component brief. It holds the part's static text, flags for
 * which parts to show, loader view models for the photo, lifecycle, supply summary, preview
 * sources, datasheets and references, and the commands the brief binds to. All members are plain
 * settable properties with no logic.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Controls.Wpf;
using System.Windows.Input;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;

public class ComponentBriefDto
{
    public PhotoLoaderViewModel PhotoLoader { get; set; }

    public string Description { get; set; }

    public string PartNumber { get; set; }

    public string Manufacturer { get; set; }

    public bool ShowManufacturer { get; set; }

    public string Packaging { get; set; }

    public LifecycleStatusLoaderViewModel LifecycleStatusLoader { get; set; }

    public SupplySummaryViewModel SupplySummaryLoader { get; set; }
    
    public PreviewSourcesLoaderViewModel PreviewSourcesLoader { get; set; }

    public bool ShowRevisionHridAndStatus { get; set; }

    public ActionsBaseViewModel ActionsContent { get; set; }

    public bool HideEmptySupplySummary { get; set; }

    public ICommand NavigateToPartCommand { get; set; }

    public DatasheetsViewModel DatasheetsLoader { get; set; }

    public RelayCommand<string> OpenDatasheetCommand { get; set; }

    public ReferencesViewModel ReferencesLoader { get; set; }

    public RelayCommand<ReferenceViewModel> OpenReferenceCommand { get; set; }

    public string OpenDatasheetTooltip { get; set; }
}
