/*
 * Event arguments exposing the affected project's GUID as a read-only field set at construction.
 */
using System;

namespace Melnotro.Melmedex.Collaboration.Common.Model;

public class ProjectChangedArgs : EventArgs
{
    public readonly string ProjectGuid;

    public ProjectChangedArgs(string projectGuid)
    {
        this.ProjectGuid = projectGuid;
    }
}
