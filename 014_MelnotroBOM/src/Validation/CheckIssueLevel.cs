namespace Melnotro.BOM.Validation
{
    /// <summary>
    /// Describes validation check and its corresponding issue level from the <see cref="IBomValidationIssue.LevelOverride"/> property.
    /// </summary>
    public class CheckIssueLevel
    {
        /// <summary>
        /// Validation check.
        /// </summary>
        public IBomCheck Check { get; private set; }

        /// <summary>
        /// Validation check issue level.
        /// </summary>
        public IssueLevel? Level { get; private set; }

        /// <summary>
        /// Constructs a <see cref="CheckIssueLevel"/> object as a combination of <paramref name="check"/> and the corresponding <paramref name="settings"/>.
        /// </summary>
        /// <param name="check">Validation check.</param>
        /// <param name="settings">Validation settings.</param>
        /// <returns>A <see cref="CheckIssueLevel"/> object.</returns>
        public static CheckIssueLevel FromSettings(IBomCheck check, IBomValidationSettings settings)
        {
            // Level is copied from the settings at construction time and is not updated later if
            // the settings change, so a null level from the settings stays null here.
            return new CheckIssueLevel
            {
                Check = check,
                Level = settings.GetSettings(check).Level
            };
        }
    }
}
