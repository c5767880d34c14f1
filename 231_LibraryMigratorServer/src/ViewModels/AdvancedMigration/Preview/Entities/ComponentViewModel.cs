using LibraryMigrator.Engine;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using System.Linq;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

/// <summary>
/// A component of the preview: its name as the library has it, its description, its component type
/// (set on the server component, so the migration takes what is set here), whether it is left out
/// of the migration (the component skipped), and its violations' summary.
/// </summary>
public class ComponentViewModel : EntityBaseViewModel
{
    public ComponentViewModel(ServerComponent model)
    {
        Model = model;
        EntityStatus = GetStatus();
    }

    internal ServerComponent Model { get; }
    public override EntityType EntityType => EntityType.Component;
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
    public string ComponentType
    {
        get => Model.ComponentTypeName;
        set
        {
            Model.ComponentTypeName = value;
            RaisePropertyChanged();
        }
    }
    public override bool AllowEditComponentType => true;
    public override bool IsEntityExcluded
    {
        get => Model.IsSkipped;
        set
        {
            Model.IsSkipped = value;
            RaisePropertyChanged();
        }
    }
    public override bool IsExcludable => true;

    public override string GetData(string fieldName)
    {
        if (fieldName == nameof(ComponentType))
        {
            return ComponentType;
        }

        return base.GetData(fieldName);
    }

    private ViolationSummaryViewModel GetStatus()
    {
        return new ViolationSummaryViewModel(Model.ViolationList.Select(v => new ViolationPair
        {
            Level = v.Level,
            Description = v.Description
        }).ToArray());
    }
}
