namespace Melnotro.ProjectHistory.Export
{
    /// <summary>
    /// Represents an interface for exporting project history settings,
    /// providing properties to specify a revision range for exporting project history data.
    /// </summary>
    public interface IProjectHistorySettings : RT_Outputs.IOutputSettings
    {
        /// <summary>
        /// Start of the revision range to export. Null means no revision is selected.
        /// </summary>
        UI.Models.RevisionModel? PeriodFrom { get; set; }
        /// <summary>
        /// End of the revision range to export. Null means no revision is selected.
        /// </summary>
        UI.Models.RevisionModel? PeriodTo { get; set; }
    }
}
