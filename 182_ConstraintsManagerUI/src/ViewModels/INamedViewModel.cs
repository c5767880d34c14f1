namespace ConstraintsManager.UI.ViewModels;

/// <summary>
/// A view model shown under a name that searches and navigation match against.
/// </summary>
public interface INamedViewModel
{
    string Name { get; }
}
