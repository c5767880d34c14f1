/*
 * A grid row that expands and can report its visual parent.
 */
namespace ConstraintsManager.UI.ViewModels.Common.GridSource;

public interface IExpandableItem : IRowSourceViewModel
{
    bool IsExpanded { get; set; }

    bool HasParent { get; }

    IExpandableItem GetVisualParent();
}
