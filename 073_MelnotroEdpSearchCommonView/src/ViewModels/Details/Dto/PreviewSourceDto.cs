/*
 * Plain data bag for one model preview source: name, GUID, managed flag, footprint, symbol,
 * simulation and other-model previews, revision loader and HRID, and a navigation command.
 * PreviewSourceViewModel copies each of these in its constructor.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;
using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;

public class PreviewSourceDto
{
    public string SourceName { get; set; }

    public string SourceGuid { get; set; }

    public bool IsManaged { get; set; }

    public FootprintsPreviewViewModel Footprints { get; set; }

    public SymbolPreviewViewModel Symbol { get; set; }

    public OtherModelsLoaderViewModel OtherModels { get; set; }

    public RevisionInfoLoaderViewModel RevisionInfoLoader { get; set; }

    public string RevisionHrid { get; set; }
    
    public SimModelPreviewViewModel SimulationModel { get; set; }

    public ICommand NavigateToPartCommand { get; set; }
}
