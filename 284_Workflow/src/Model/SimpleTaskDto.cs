/*
 * A minimal task reference with only an optional id and name, both null until assigned.
 */
namespace Workflow.Model;

public class SimpleTaskDto
{
    public string? Id { get; set; }

    public string? Name { get; set; }
}
