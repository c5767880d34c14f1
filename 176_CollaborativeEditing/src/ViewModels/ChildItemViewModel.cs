using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces.ViewModels;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.ViewModels;

/// <summary>
/// Abstract base class for a ChildItemViewModel.
/// </summary>
public abstract class ChildItemViewModel : NotifyPropertyChangedBase, IChildViewModel
{
    /// <summary>
    /// Gets the kind of child view model.
    /// </summary>
    /// <remarks>
    /// This is usually for navigation logic purpose, to figure out what to display.
    /// </remarks>
    public abstract ViewKind Kind { get; }

    /// <inheritdoc />
    public virtual void OnMove(BaseStateParameters? source) { }

    /// <inheritdoc />
    public virtual void OnMoveFrom() { }
}
