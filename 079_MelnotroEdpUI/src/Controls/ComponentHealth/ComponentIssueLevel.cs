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

        Fatal
    }
}
