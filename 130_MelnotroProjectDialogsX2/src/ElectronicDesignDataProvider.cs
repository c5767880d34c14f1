/*
 * Converts a project DTO to the EDMS form and runs the host's clone dialog on it. When the dialog
 * reports success, its out values are packed into an OpeningManagedProject.
 */
using System;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Mappers;

namespace Melnotro.ProjectDialogs.X2;

internal class ElectronicDesignDataProvider(
    IEdmsObjectsMapper edmsObjectsConverter) : IElectronicDesignDataProvider
{
    public bool RunCloneDialog(Project sourceProject, out OpeningManagedProject clonedProject)
    {
        // Stays null whenever the dialog returns false, so callers must check the result before
        // using the out value.
        clonedProject = null;

        var edmsProject = edmsObjectsConverter.ToEdms(sourceProject);
        var result = VcsBasedProjectActions.CloneDialog(edmsProject,
            out var vcsDesignVault,
            out var name,
            out var workingCopyDir,
            out var repositoryPath,
            out var guid,
            out var projectType,
            out var parameters);
        if (result)
        {
            clonedProject = new OpeningManagedProject
            {
                Guid = guid,
                Name = name,
                Parameters = parameters,
                RepositoryPath = repositoryPath,
                Type = projectType,
                VcsDesignVault = vcsDesignVault,
                WorkingCopyDir = workingCopyDir
            };
        }

        return result;
    }

    private Rt_EDesignData.IEDesignData_VcsBasedProjectActions VcsBasedProjectActions
    {
        get
        {
            // The module is resolved again on every access rather than cached. The explicit cast
            // throws if the module does not implement the interface, and a null module raises the
            // exception below.
            var vcsBasedProjectActions = (Rt_EDesignData.IEDesignData_VcsBasedProjectActions) DXP.GlobalVars.Client.GetServerModuleByName("EDesignData");
            if (vcsBasedProjectActions == null) throw new Exception("EDesignData_VcsBasedProjectActions is not available.");

            return vcsBasedProjectActions;
        }
    }
}
