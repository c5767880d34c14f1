namespace ConstraintsManager.UI.ViewModels.Common;

/// <summary>
/// Provides value for IsChecked checkboxes states
/// </summary>
public interface IBooleanSource
{
    /// <summary>
    /// Nullable so a checkbox can show a third, indeterminate state.
    /// </summary>
    bool? IsChecked { get; set; }
};
