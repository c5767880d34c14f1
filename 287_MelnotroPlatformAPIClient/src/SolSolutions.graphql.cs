/*
 * Declares the query that lists solutions in full detail, taking no argument besides a
 * cancellation token. Each solution carries creation and modification metadata, a folder id and a
 * preview URL. It also has four child lists: attachments, hardware projects, EsdDocuments and
 * software projects. Hardware projects report their kind through the DesProjectType enum.
 * PlatformAPIClientSM.GetSolutionsAsync returns this result type.
 */
using System;
using System.Collections.Generic;
using Melnotro.PlatformAPIClient.Classes;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsQuery : global::StrawberryShake.IOperationRequestFactory
    {
        System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.ISolSolutionsResult>> Watch(
            global::StrawberryShake.ExecutionStrategy? strategy = null);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutionsResult
    {
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions> SolSolutions { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutions_SolSolutions
    {
        /// <summary>
        /// CreatedAt is a non-nullable DateTimeOffset, while ModifiedAt is nullable. A solution can
        /// therefore report a creation time with no modification time.
        /// </summary>
        global::System.DateTimeOffset CreatedAt { get; }
        global::System.String CreatedById { get; }
        global::System.String Description { get; }
        global::System.String FolderId { get; }
        global::System.String Id { get; }
        global::System.Nullable<global::System.DateTimeOffset> ModifiedAt { get; }
        global::System.String ModifiedById { get; }
        global::System.String Name { get; }
        global::System.String PreviewUrl { get; }
        /// <summary>
        /// The four child lists are independent properties, so each must be read on its own and any
        /// of them can be empty.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_Attachments> Attachments { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_HardwareProjects> HardwareProjects { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_EsdDocuments> EsdDocuments { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_SoftwareProjects> SoftwareProjects { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutions_SolSolutions_Attachments
    {
        System.String AttachmentId { get; }
        System.String Name { get; }
        /// <summary>
        /// Size is a 64-bit integer, so values above 2,147,483,647 (int.MaxValue) still fit.
        /// </summary>
        System.Int64 Size { get; }
        System.String Type { get; }
        System.String Url { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutions_SolSolutions_EsdDocuments
    {
        /// <summary>
        /// EsdDocuments follow the same created and modified metadata pattern as the solution,
        /// including a nullable ModifiedAt.
        /// </summary>
        global::System.DateTimeOffset CreatedAt { get; }
        global::System.String CreatedById { get; }
        global::System.String FolderId { get; }
        global::System.String Id { get; }
        global::System.Nullable<global::System.DateTimeOffset> ModifiedAt { get; }
        global::System.String ModifiedById { get; }
        global::System.String Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISolSolutions_SolSolutions_HardwareProjects
    {
        System.DateTimeOffset CreatedAt { get; }
        System.String Description { get; }
        System.String Id { get; }
        System.String Name { get; }
        System.String PreviewUrl { get; }
        System.String ProjectId { get; }
        /// <summary>
        /// ProjectType maps to DesProjectType, whose members are HarnessDesign, None, PcbProject
        /// and SystemDesign. None is a real member here, not an absent value.
        /// </summary>
        Melnotro.PlatformAPIClient.DesProjectType ProjectType { get; }
        System.String RequirementsBlockId { get; }
        /// <summary>
        /// UpdatedAt is non-nullable here, unlike the solution's ModifiedAt.
        /// </summary>
        System.DateTimeOffset UpdatedAt { get; }
        /// <summary>
        /// Url and WorkspaceUrl are plain strings, not Uri values as in part search.
        /// </summary>
        System.String Url { get; }
        System.String WorkspaceUrl { get; }
    }
}
