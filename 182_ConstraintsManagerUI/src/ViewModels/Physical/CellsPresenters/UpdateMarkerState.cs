namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;

/// <summary>
/// Marker state of a cell; ReadOnly means the cell cannot be updated.
/// </summary>
internal enum UpdateMarkerState
{
    OutOfDate,
    UpToDate,
    ReadOnly,

    // Values its readers use beside these.
    Failure,
    NonSynchronized,
    NotSynchronized,
    Success,
    Synchronized
}
