/*
 * Chooses between linking a task and creating one.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum TaskCreateMode
    {
        Link,
        Create
    }
}
