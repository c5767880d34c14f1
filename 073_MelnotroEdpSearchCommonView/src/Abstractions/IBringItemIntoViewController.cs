namespace Melnotro.Edp.Search.Common.View.Abstractions;

/// <summary>
/// Asks the view to scroll an item into view.
/// </summary>
public interface IBringItemIntoViewController
{
    event Action<object>? BringIntoViewRequested;
}
