/*
 * Holds the name, description and boolean option of a release action; the only constructor
 * requires all three values, and the public setters allow later changes.
 */
namespace Workflow.Model;

public class StartProjectReleaseInfo
{
    public string ActionName { get; set; }

    public string ActionDescription { get; set; }

    public bool ActionOption { get; set; }

    public StartProjectReleaseInfo(string actionName, string actionDescription, bool actionOption)
    {
        ActionName = actionName;
        ActionDescription = actionDescription;
        ActionOption = actionOption;
    }
}
