namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Default is first so a default value means no specific provider.
    /// </summary>
    public enum TaskProvider
    {
        Default,
        LwTask,
        Jira
    }
}
