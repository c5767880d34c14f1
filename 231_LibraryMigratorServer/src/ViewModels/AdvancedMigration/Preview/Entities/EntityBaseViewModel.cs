using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using Melnotro.Controls.Wpf;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

/// <summary>
/// An entity of the migration preview (a component, model or template): its kind, name and
/// description and whether they may be edited, whether it may be left out of the migration, its
/// violations' summary, and its fields' texts by name.
/// </summary>
public abstract class EntityBaseViewModel : NotifyPropertyChangedBase
{
    private ViolationSummaryViewModel entityStatus;

    public abstract EntityType EntityType { get; }

    public abstract string Name { get; set; }

    public abstract bool AllowEditName { get; }

    public abstract string Description { get; set; }

    public abstract bool AllowEditDescription { get; }

    public abstract bool AllowEditComponentType { get; }

    public abstract bool IsEntityExcluded { get; set; }

    public abstract bool IsExcludable { get; }

    public ViolationSummaryViewModel EntityStatus
    {
        get => entityStatus;
        protected set => Set(ref entityStatus, value);
    }

    /// <summary>
    /// The text of a field the preview shows by name (name and description here; others in the
    /// entities that have them); null for a field the entity has none of.
    /// </summary>
    public virtual string GetData(string fieldName)
    {
        switch (fieldName)
        {
            case nameof(Name):
                return Name;
            case nameof(Description):
                return Description;
        }
        return null;
    }
}
