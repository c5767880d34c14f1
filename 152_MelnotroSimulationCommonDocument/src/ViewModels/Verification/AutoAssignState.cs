namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification;

/// <summary>
/// Specifies the current state of the auto assignment.
/// </summary>
public enum AutoAssignState
{
    /// <summary> No State </summary>
    None,

    /// <summary> Waiting state </summary>
    Waiting,

    /// <summary> Auto Assignment in progress </summary>
    InProgress,

    /// <summary> Auto Assignment failed </summary>
    Failed
}
