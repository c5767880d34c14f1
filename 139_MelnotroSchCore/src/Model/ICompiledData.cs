/*
 * Groups what compiled data exposes: the project, its options, a read-only list of variants,
 * annotations and a provider of the original project.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Core.Model;

public interface ICompiledData
{
    ProjectData Project { get; }
    ProjectOptions ProjectOptions { get; }
    IReadOnlyList<ProjectVariant> ProjectVariants { get; }
    Annotations Annotations { get; }
    IOriginalProjectProvider OrigProjectProvider { get; }
}
