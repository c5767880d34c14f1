using Melnotro.Har.Core.Design;
using Melnotro.Sch.Interfaces.Core;
using Rt_UnifiedDataModel;

namespace Melnotro.Har.Core.Interfaces;


/// <summary>
/// Interface for the Harness project UDM adapter. It provides its access to the <see cref="IOriginalProjectProvider"/>.
/// </summary>
public interface IProjectAdapter
{
    /// <summary>
    /// Returns the Harness project.
    /// </summary>
    HarnessProject Project { get; }

    /// <summary>
    /// Options of the harness project exposed by Project.
    /// </summary>
    HarnessProjectOptions ProjectOptions { get; }

    /// <summary>
    /// Returns an adapter for the harness project <see cref="IOriginalProjectProvider">origin project provider</see>.
    /// </summary>
    IOriginalProjectProvider OrigProjectProvider { get; }

    /// <summary>
    /// Returns an adapter for the harness project <see cref="IUnifiedDataModel">UDM</see>.
    /// </summary>
    RT_Workspace.IUnifiedDataModel GetDataModel();
}
