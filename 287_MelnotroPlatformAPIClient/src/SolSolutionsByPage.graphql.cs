/*
 * Declares the paged solutions query and its slimmer result shape. ExecuteAsync and Watch take a
 * name, a page number and a page size, and PlatformAPIClientSM.GetSolutionsByPageAsync forwards
 * its three arguments here. The result wraps one SolSolutionsByPagev2 block holding this
 * response's solutions plus a TotalCount. Each solution lists only names for attachments,
 * EsdDocuments and software projects, and type, id and name for hardware projects.
 */
using System;
using System.Collections.Generic;
using Melnotro.PlatformAPIClient.Classes;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPageQuery : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// pageNumber and pageSize are non-nullable ints, so both must always be supplied. name is
        /// a string.
        /// </summary>
        System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>> ExecuteAsync(System.String name, System.Int32 pageNumber, System.Int32 pageSize, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult>> Watch(
            System.String name, System.Int32 pageNumber, System.Int32 pageSize, global::StrawberryShake.ExecutionStrategy? strategy = null);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPageResult
    {
        global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2 SolSolutionsByPagev2 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPage_SolSolutionsByPagev2
    {
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions> Solutions { get; }
        /// <summary>
        /// If TotalCount counts every match rather than only this page, the number of pages is
        /// TotalCount divided by pageSize, rounded up. For example, 45 and 20 give 3.
        /// </summary>
        global::System.Int32 TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions
    {
        global::System.String Id { get; }
        global::System.String Name { get; }
        global::System.String Description { get; }
        /// <summary>
        /// These child lists hold far fewer fields than in SolSolutions and are distinct
        /// interfaces. Code written against that query's types cannot read these objects directly.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments> Attachments { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments> EsdDocuments { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects> SoftwareProjects { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects> HardwareProjects { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments
    {
        System.String Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments
    {
        System.String Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects
    {
        /// <summary>
        /// ProjectType uses the same DesProjectType enum as the full solutions query, with
        /// ProjectId and Name beside it.
        /// </summary>
        global::Melnotro.PlatformAPIClient.DesProjectType ProjectType { get; }
        System.String ProjectId { get; }
        System.String Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects
    {
        /// <summary>
        /// Software projects expose only a Name in this query.
        /// </summary>
        System.String Name { get; }
    }
}
