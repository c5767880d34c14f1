/*
 * Activity metadata for an annotation thread, adding thread number, assignee and status text.
 */
namespace Melnotro.Comments.Contracts.Model;

public class AnnotationMetadata : ActivityMetadata
{
    public int ThreadNumber { get; set; }
    public UserProfileInfo AssignedTo { get; set; }
    public string Status{ get; set; }
}
