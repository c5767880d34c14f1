/*
 * Represents one node of a component-type tree for binding, with selection, component count and a
 * violation summary. Its three commands only forward to actions supplied by whoever creates the
 * node. Nodes are equal when their Id matches, so separate instances for the same type compare
 * equal in sets and lookups.
 */
using System.Collections.Generic;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using LibraryMigrator.Server.ViewModels.Interfaces;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using Melnotro.Controls.Wpf;
using System.Windows.Input;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

public class ComponentTypeViewModel : NotifyPropertyChangedBase, ITreeItemViewModel<ComponentTypeViewModel>
{
    public ComponentTypeViewModel(Action changeComponentTypeAction, Action excludeFromMigrationAction, Action includeInMigrationAction)
    {
        // Each command runs the matching constructor argument, so the node itself holds no change,
        // exclude or include logic.
        ChangeComponentTypeCommand = new SimpleCommand(changeComponentTypeAction);
        ExcludeFromMigrationCommand = new SimpleCommand(excludeFromMigrationAction);
        IncludeInMigrationCommand = new SimpleCommand(includeInMigrationAction);
    }

    internal string Id { get; set; }

    public string Title { get; set; }
    public IList<ComponentTypeViewModel> Children { get; } = new List<ComponentTypeViewModel>();
    public ICommand ChangeComponentTypeCommand { get; }
    public ICommand ExcludeFromMigrationCommand { get; }
    public ICommand IncludeInMigrationCommand { get; }

    public bool IsNew { get; set; }

    /// <summary>
    /// Recognised by the literal title text, not by Id.
    /// </summary>
    public bool IsUncategorized => Title == "Uncategorized";

    private bool isSelected;
    public bool IsSelected
    {
        get => isSelected;
        set => Set(ref isSelected, value);
    }

    /// <summary>
    /// A type with zero components counts as skipped, and the ComponentCount setter raises the
    /// matching notification.
    /// </summary>
    public bool IsSkippedFromMigration => ComponentCount == 0;

    private int componentCount;
    public int ComponentCount
    {
        get => componentCount;
        set
        {
            // The dependent IsSkippedFromMigration notification is raised only when Set reports a
            // change.
            if (Set(ref componentCount, value))
            {
                OnPropertyChanged(nameof(IsSkippedFromMigration));
            }
        }
    }
    public ViolationSummaryViewModel ViolationSummary { get; set; }

    public override bool Equals(object obj)
    {
        return obj is ComponentTypeViewModel vm && Id == vm.Id;
    }

    public override int GetHashCode()
    {
        // Id must be non-null before the node is hashed, because the hash is taken directly from
        // Id.
        return Id.GetHashCode();
    }
}
