/*
 * Presents one component template as a read-only preview entity. Its name, description and
 * component type come from the wrapped template and cannot be edited. Its violation status is
 * built once, in the constructor.
 */
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using System.Linq;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

public class ComponentTemplateViewModel : EntityBaseViewModel
{
    public ComponentTemplateViewModel(ComponentTemplate model)
    {
        Model = model;
        // Model must be assigned first, because GetStatus reads Model.ViolationList.
        EntityStatus = GetStatus();
    }

    private ComponentTemplate Model { get; }
    public override EntityType EntityType => EntityType.ComponentTemplate;
    public override string Name
    {
        get => Model.Name;
        set { }
    }
    public override bool AllowEditName => false;
    public override string Description
    {
        // The description mirrors the template name, and the empty setters discard any assignment
        // to either.
        get => Name;
        set { }
    }
    public override bool AllowEditDescription => false;
    public string ComponentType => Model.ComponentTypeName;
    public override bool AllowEditComponentType => false;

    public override bool IsEntityExcluded
    {
        get;
        set;
    }

    public override bool IsExcludable => false;

    public override string GetData(string fieldName)
    {
        // Answers the ComponentType column by field name and leaves every other field to the base
        // class.
        if (fieldName == nameof(ComponentType))
        {
            return ComponentType;
        }

        return base.GetData(fieldName);
    }

    private ViolationSummaryViewModel GetStatus()
    {
        // Uses each violation's full Description, whereas the folder tree uses ShortDescription.
        return new ViolationSummaryViewModel(Model.ViolationList.Select(v => new ViolationPair
        {
            Level = v.Level,
            Description = v.Description
        }).ToArray());
    }
}
