/*
 * Binds an annotation to a task in an external provider. Along with the ids, key and URL, it
 * carries the task's summary, description, status, priority and issue type as typed property
 * models.
 */
namespace Melnotro.Comments.Contracts.Model;

public class TaskBindingModel : BindingModel
{
    public TaskID Id { get; set; }
    public TaskProvider Source { get; set; }
    public string IssueKey { get; set; }
    public string Hrid { get; set; }
    public string Url { get; set; }
    
    public TextPropertyModel Summary { get; set; }
    public DocumentPropertyModel Description { get; set; }
    public StatusPropertyModel Status { get; set; }
    public SelectPropertyModel Priority { get; set; }
    public SelectPropertyModel IssueType { get; set; }
}
