/*
 * Defines the contract for plugins that run before compilation. Each plugin gets a read-only
 * bundle of project data, structure, hierarchies, options, variants, annotations, structure
 * differences, container and global settings. It also gets a mutable result, seeded with
 * hierarchies, variants and annotations, which it may replace.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensibility;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;

namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile;

/// <summary>
/// A readonly struct with get-only properties filled from the primary constructor, so a plugin
/// cannot reassign any input. The referenced objects can still be changed, as the auto
/// cross-references plugin does when it sets ProjectOptions on the container.
/// </summary>
public readonly struct PreCompilerPluginsInput(
    ProjectData project,
    ProjectStructure projectStructure,
    ProjectHierarchies hierarchies,
    Data.Project.Project.ProjectOptions projectOptions,
    IReadOnlyList<ProjectVariant> projectVariants,
    Annotations annotations,
    ProjectStructuresDifferences projectStructuresDiffs,
    ProjectContainer projectContainer,
    IGlobalSettings globalSettings
)
{
    public ProjectData Project { get; } = project;
    public ProjectStructure ProjectStructure { get; } = projectStructure;
    public ProjectHierarchies Hierarchies { get; } = hierarchies;
    public Data.Project.Project.ProjectOptions ProjectOptions { get; } = projectOptions;
    public IReadOnlyList<ProjectVariant> ProjectVariants { get; } = projectVariants;
    public Annotations Annotations { get; } = annotations;
    public ProjectStructuresDifferences ProjectStructuresDiffs { get; } = projectStructuresDiffs;
    public ProjectContainer ProjectContainer { get; } = projectContainer;
    public IGlobalSettings GlobalSettings { get; } = globalSettings;
}

/// <summary>
/// Unlike the input, this is a class with settable properties, so a plugin can swap in new
/// hierarchies, variants or annotations. Each starts as the value passed to the constructor.
/// </summary>
public class PreCompilerPluginsResult(
    ProjectHierarchies initHierarchies,
    IReadOnlyList<ProjectVariant> initProjectVariants,
    Annotations initAnnotations
)
{
    public ProjectHierarchies Hierarchies { get; set; } = initHierarchies;
    public IReadOnlyList<ProjectVariant> ProjectVariants { get; set; } = initProjectVariants;
    public Annotations Annotations { get; set; } = initAnnotations;
}

/// <summary>
/// Precompiler plugin. Can be used to materialize precompiler services.
/// </summary>
public interface IPreCompilerPlugin : ICompilerPlugin
{
    /// <summary>
    /// The plugins shown here return nothing from this call. They act by changing the container or
    /// by registering pre- or post-compile notifications on input.ProjectContainer.
    /// </summary>
    void Execute(PreCompilerPluginsInput input, PreCompilerPluginsResult result);
}
