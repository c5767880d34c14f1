using Melnotro.Sdk.DxpAppServer.Projects;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// Immutable result of the create-project dialog; every value is fixed at construction and none is
/// checked for null.
/// </summary>
public class CreateProjectResult
{
    public CreateProjectResult(string parameters, string description, IEnumerable<ProjectParameter> projectParameters, IEnumerable<ACLObject> projectDefaultAcls)
    { 
        Parameters = parameters; 
        Description = description; 
        ProjectParameters = projectParameters; 
        ProjectDefaultAcls = projectDefaultAcls; 
    }

    /// <summary>
    /// This parameters came from the function ConvertNewProjectParametersToString in RT_Workspace.tpl
    /// </summary>
    public string Parameters { get; }

    /// <summary>
    /// Description now returns from CreateProjectParams.ManagedProjectDesc
    /// </summary>
    public string Description { get; }

    /// <summary>
    /// Parameters and default ACLs are kept as the given sequences, so a lazy query passed in is
    /// re-run on each enumeration.
    /// </summary>
    public IEnumerable<ProjectParameter> ProjectParameters { get; }

    public IEnumerable<ACLObject> ProjectDefaultAcls { get; }
}
