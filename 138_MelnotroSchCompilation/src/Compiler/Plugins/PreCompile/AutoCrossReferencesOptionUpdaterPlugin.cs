/*
 * When the project's auto cross-references option is still undefined, this plugin derives a value
 * from whether cross references were added to the project. It stores the updated options on the
 * container and, after compilation, writes the same value back to the originally opened project.
 * Every path returns true, which the base class stores as its executed flag, so this runs at most
 * once per plugin instance.
 */
using System;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;

namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile;

public class AutoCrossReferencesOptionUpdaterPlugin : OneTimeRunPreCompilerPlugin
{
    public override string Name => "AutoCrossReferencesOptionUpdater";

    protected override bool ExecuteInternal(PreCompilerPluginsInput input, PreCompilerPluginsResult result)
    {
        // Returning true here also marks the plugin as executed, so an option that is already
        // defined is never checked again on later compilations.
        if (!input.ProjectOptions.AreAutoCrossReferencesUndefined())
        {
            return true;
        }

        Data.Project.Project.ProjectOptions projectOptions = input.ProjectOptions;
        ProjectData project = input.Project;

        // Convert.ToInt32 turns true into 1 and false into 0; this integer is passed both to
        // UpdateAutoCrossReferences and to DM_SetAutoCrossReferences.
        int autoCrossReferencesToUse = Convert.ToInt32(
            ProjectUtils.IsCrossRefAddedToProject(project)
        );

        ProjectContainer projectContainer = input.ProjectContainer;

        projectContainer.ProjectOptions = projectOptions.UpdateAutoCrossReferences(
            autoCrossReferencesToUse
        );

        // Runs after compilation of this project version. The original project is updated only if
        // it implements IProjectProperties, and it is flagged modified only when the value is 1.
        projectContainer.RegisterCompilationNotification(
            () =>
            {
                RT_Workspace.IProject originalProject = projectContainer.OriginalProject;

                if (originalProject is RT_Workspace.IProjectProperties projectProperties)
                {
                    projectProperties.DM_SetAutoCrossReferences(autoCrossReferencesToUse);

                    if (autoCrossReferencesToUse == 1)
                    {
                        originalProject.DM_SetModified();
                    }
                }
            },
            project.Version,
            CompileNotificationType.ePostCompile
        );

        return true;
    }
}
