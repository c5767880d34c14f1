/*
 * Holds the string keys that identify each annotation provider by name.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public static class AnnotationProviderTypes
    {
        public const string Jira = "jira";
        public const string A365 = "a365-comments";
        public const string LwTasks = "lwtasks";
    }
}
