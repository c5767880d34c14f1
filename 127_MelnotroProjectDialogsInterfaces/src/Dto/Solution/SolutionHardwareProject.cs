/*
 * Hardware project entry of a Solution, with its project type and id.
 */
using Rt_EDMS;

namespace Melnotro.ProjectDialogs.Interfaces.Dto.Solution;

public class SolutionHardwareProject : SolutionEntity
{
    public THardwareProjectType ProjectType { get; set; }
    public string ProjectId { get; set; }
}
