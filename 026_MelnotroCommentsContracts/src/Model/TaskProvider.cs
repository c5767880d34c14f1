namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Default is first so a default value means no specific provider.
    /// </summary>
    public enum TaskProvider
    {
        Default,
        LwTask,
        Jira,
        // The provider of the tasks made from comment threads.
        CommentTask,
        // The second key of the light-weight tasks provider (release tasks).
        Release
    }
}
