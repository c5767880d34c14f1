namespace Melnotro.Edp.UI.Controls.ComponentHealth
{
    /// <summary>
    /// Issue levels in rising order of severity.
    /// </summary>
    public enum ComponentIssueLevel
    {
        Information,

        Warning,

        Error,

        Fatal,

        /// <summary>
        /// No issue. Added after the severity levels, which keep their values.
        /// </summary>
        Ok
    }
}
