using ConstraintsManager.UI.Enums;

namespace ConstraintsManager.UI.ViewModels;

/// <summary>
/// A domain view that tells when it is loaded and keeps the position of its splitter.
/// </summary>
public interface ILoadedView
{
    void SendViewLoadedMessage(LoadedViewType loadedViewType);

    /// <summary>
    /// The share of the view's height above the splitter; null when none was stored.
    /// </summary>
    double? GetSplitterPosition();
}
