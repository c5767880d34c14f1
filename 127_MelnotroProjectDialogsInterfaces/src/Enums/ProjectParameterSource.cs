namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Where a project parameter value comes from.
/// </summary>
public enum ProjectParameterSource
{
    Server,
    Cad,
    AutoCommon,
    AutoInternal,
    System,
    // Another version's name of the parameters the project file (CAD) gives.
    ProjectFile = Cad,
}
