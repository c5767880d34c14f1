/*
 * Read-only view model for one preview source, built by copying each value of a PreviewSourceDto.
 * The preview and loader view models are the same objects the DTO holds, not copies, so changes to
 * them show through both. ToString returns the source name, which lets a plain list or combo box
 * display the source without a template.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;
using System.Windows.Input;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class PreviewSourceViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// dto must not be null.
    /// </summary>
    public PreviewSourceViewModel(PreviewSourceDto dto)
    {
        SourceName = dto.SourceName;
        SourceGuid = dto.SourceGuid;
        IsManaged = dto.IsManaged;
        Footprints = dto.Footprints;
        Symbol = dto.Symbol;
        SimulationModel = dto.SimulationModel;
        OtherModels = dto.OtherModels;
        RevisionInfoLoader = dto.RevisionInfoLoader;
        RevisionHrid = dto.RevisionHrid;
        NavigateToPartCommand = dto.NavigateToPartCommand;
    }

    public string SourceName { get; }

    public string SourceGuid { get; }

    public bool IsManaged { get; }

    public FootprintsPreviewViewModel Footprints { get; }

    public SymbolPreviewViewModel Symbol { get; }
    
    public SimModelPreviewViewModel SimulationModel { get; }

    public OtherModelsLoaderViewModel OtherModels { get; }

    public RevisionInfoLoaderViewModel RevisionInfoLoader { get; }

    public string RevisionHrid { get; }
    
    public ICommand NavigateToPartCommand { get; }

    public override string ToString() => SourceName;
}
