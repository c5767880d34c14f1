/*
 * Keeps the project itself and returns it from the GetProject override, so a violation built with
 * a null document can still find error levels and a violation manager.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel;

//..............................................................................................

internal class ProjectViolation : Violation
{
protected Connective fProject;

public ProjectViolation(Connective aProject, TErrorKind aErrorKind) :
       base(null, aErrorKind)
{
    fProject = aProject;
}

protected override Connective GetProject()
{
    return fProject;
}
}

//..............................................................................................
