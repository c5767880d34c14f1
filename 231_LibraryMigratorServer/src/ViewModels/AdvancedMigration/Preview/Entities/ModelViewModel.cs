using LibraryMigrator.Engine;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

/// <summary>
/// A model of the preview (symbol, footprint or simulation model): its name and description;
/// whether it is left out follows the components that use it (the engine decides), so it cannot be
/// excluded by itself; models carry no violations.
/// </summary>
public class ModelViewModel : EntityBaseViewModel
{
    public ModelViewModel(LibraryModel model)
    {
        Model = model;
        EntityStatus = new ViolationSummaryViewModel(new ViolationPair[0]);
    }

    private LibraryModel Model { get; }
    public override EntityType EntityType => Model.Type switch
    {
        ModelType.Symbol => EntityType.Symbol,
        ModelType.Footprint => EntityType.Footprint,
        _ => EntityType.Simulation
    };
    public override string Name
    {
        get => Model.Name;
        set { }
    }
    public override bool AllowEditName => false;
    public override string Description
    {
        get => Model.Description;
        set { }
    }
    public override bool AllowEditDescription => false;
    public override bool AllowEditComponentType => false;
    public override bool IsEntityExcluded
    {
        get => Model.IsSkipped;
        set { }
    }
    public override bool IsExcludable => false;
}
