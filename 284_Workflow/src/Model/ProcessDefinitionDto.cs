/*
 * Data carrier for a process definition's identity, version, deployment and resource fields. Every
 * string property is nullable, while Suspended, StartFormKey and Version default to false, false
 * and 0.
 */
namespace Workflow.Model;

public class ProcessDefinitionDto 
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? Key { get; set; }
    public string? Description { get; set; }
    public bool Suspended { get; set; }
    /// <summary>
    /// StartFormKey is a bool flag here, not the key text.
    /// </summary>
    public bool StartFormKey { get; set; }
    public int Version { get; set; }
    public string? VersionTag { get; set; }
    public string? Category { get; set; }
    public string? DeploymentId { get; set; }
    public string? DiagramResourceName { get; set; }
    public string? ResourceName { get; set; }
    public string? TenantId { get; set; }
    public string? StartType { get; set; }
}
