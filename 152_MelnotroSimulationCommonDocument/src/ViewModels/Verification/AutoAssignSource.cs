namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification;

/// <summary>
/// Specifies the source of model used for assignment
/// </summary>
public enum AutoAssignSource
{
    /// <summary>
    /// Members carry no display names, so any text shown comes from the member names.
    /// </summary>
    Local,
    Library,
    Server,
    Octopart
}
