namespace PDNAnalyzer.UI.Controls.ExtendedNetsGraphControl;

/// <summary>
/// Represent item, which can invalidate visual representation
/// </summary>
interface IInvalidatable
{
    /// <summary>
    /// Called when the item's visual representation must be redrawn.
    /// </summary>
    void Invalidate();
}
