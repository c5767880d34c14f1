/*
 * A process definition extended with an optional StartProjectReleaseInfo, which stays null unless
 * it is assigned.
 */
namespace Workflow.Model;


public class ReleaserProcessDto : ProcessDefinitionDto
{
    public StartProjectReleaseInfo? StartProjectReleaseInfo { get; set; }
}
