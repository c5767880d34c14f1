/*
 * Yes/no check of whether a ProjectType value is supported.
 */
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IProjectTypeSupportedProvider
{
    bool IsProjectTypeSupported(ProjectType projectType);
}
