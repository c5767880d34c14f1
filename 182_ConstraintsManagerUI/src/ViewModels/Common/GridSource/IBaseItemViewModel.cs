/*
 * Describes a scope row in a grid: its scope type and name, tree level and children, missing,
 * deleted, predefined and class states, intersection with a tooltip, which values to show, and a
 * view update call.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource;

public interface IBaseItemViewModel: INamedViewModel, IExpandableItem, IRowSourceViewModel
{
    ScopeType ScopeType { get; }

    int Level { get; }

    bool IsMissing { get; }

    bool IsDeleted { get; }

    bool IsPredefined { get; }

    bool IsClass { get; }

    bool HasChildren { get; }

    string ScopeTypeName { get; }

    bool HasIntersection { get; }

    string GetIntersectionTooltip();

    bool ShowDefaultValues { get; }

    bool ShowOnlyObjectsCustomValues { get; }

    void UpdateView();
}
