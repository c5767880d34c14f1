namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// The mode (view mode) for <see cref="UserControlAnnotationHost"/>.
    /// </summary>
    public enum AnnotationCreateMode
    {
        /// <summary>
        /// Explicit values keep the numbers stable if persisted or bound as integers.
        /// </summary>
        Comment = 0,
        JiraIssue = 1,
        LinkJiraAccount = 2
    }
}
