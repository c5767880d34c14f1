using System;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// Represents a group of properties displayed in the Properties panel.
/// </summary>
public abstract class PropertiesGroup : IDisposable
{
    /// <summary>
    /// The path is stored as given; null or empty is not rejected.
    /// </summary>
    public PropertiesGroup(string fullViewPath)
    {
        FullViewPath = fullViewPath;
    }

    /// <summary>
    /// Gets the display name of the group.
    /// </summary>
    public abstract string DisplayName { get; }

    /// <summary>
    /// Gets the content of the group to be displayed in the UI.
    /// </summary>
    public abstract object Content { get; }

    /// <summary>
    /// Gets the full path to the view window.
    /// </summary>
    public string FullViewPath { get; }

    /// <summary>
    /// Gets the text to show when there is nothing selected,
    /// for example "No item selected".
    /// </summary>
    public virtual string NoContentText => "No item selected";

    /// <summary>
    /// Returns true if this group has valid content (not null).
    /// </summary>
    public virtual bool HasContent => Content != null;

    /// <summary>
    /// Cleans up and releases resources associated with the group.
    /// </summary>
    public virtual void Dispose()
    {
        // Content is read again here, so a subclass that builds a new object on each get disposes
        // that fresh instance, not the one the UI shows. Content that is null or not IDisposable
        // is left alone.
        if (Content is IDisposable disposable)
            disposable.Dispose();
    }
}
