#pragma warning disable
// @generated
// This file was automatically generated and should not be edited.
#nullable enable

namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A factory for creating instances of <see cref="global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultInfo" />.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class LatestSdmVersionResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.LatestSdmVersionResult>
    {
        /// <summary>
        /// Initializes new instances of the <see cref="global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultFactory" />.
        /// </summary>
        public LatestSdmVersionResultFactory()
        {
        }

        System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ILatestSdmVersionResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultInfo" />.
        /// </summary>
        /// <param name="dataInfo">
        /// The entity that hold the data of the result.
        /// </param>
        /// <param name="snapshot">
        /// The snapshot that holds the state of all entities of the entity store.
        /// </param>
        /// <returns>
        /// Returns a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultInfo" />.
        /// </returns>
        public global::Melnotro.PlatformAPIClient.LatestSdmVersionResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultInfo info1)
            {
                return new global::Melnotro.PlatformAPIClient.LatestSdmVersionResult(MapNonNullableILatestSdmVersion_SysSdmSystemModelById(info1.SysSdmSystemModelById));
            }
            else
            {
                throw new global::System.ArgumentException("LatestSdmVersionResultInfo expected.");
            }
        }

        private global::Melnotro.PlatformAPIClient.ILatestSdmVersion_SysSdmSystemModelById MapNonNullableILatestSdmVersion_SysSdmSystemModelById(global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelData data)
        {
            global::Melnotro.PlatformAPIClient.ILatestSdmVersion_SysSdmSystemModelById retVal;
            if (data.__typename.Equals("SysSdmSystemModel", global::System.StringComparison.Ordinal))
            {
                retVal = new global::Melnotro.PlatformAPIClient.LatestSdmVersion_SysSdmSystemModelById_SysSdmSystemModel(MapNonNullableILatestSdmVersion_SysSdmSystemModelById_LatestVersion(data.LatestVersion ?? throw new global::System.ArgumentNullException()), data.Id ?? throw new global::System.ArgumentNullException(), data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::Melnotro.PlatformAPIClient.ILatestSdmVersion_SysSdmSystemModelById_LatestVersion MapNonNullableILatestSdmVersion_SysSdmSystemModelById_LatestVersion(global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelVersionData data)
        {
            global::Melnotro.PlatformAPIClient.ILatestSdmVersion_SysSdmSystemModelById_LatestVersion retVal;
            if (data.__typename.Equals("SysSdmSystemModelVersion", global::System.StringComparison.Ordinal))
            {
                if (!data.Version.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.LatestSdmVersion_SysSdmSystemModelById_LatestVersion_SysSdmSystemModelVersion(data.Version.GetValueOrDefault(), data.DownloadUrl ?? throw new global::System.ArgumentNullException(), data.Name, data.Id ?? throw new global::System.ArgumentNullException(), data.SchemaVersion);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
}
namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A strongly typed operation result data info that holds the result
    /// data of the LatestSdmVersion
    /// operation after serialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class LatestSdmVersionResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        /// <summary>
        /// Initializes new instances of type
        /// <see cref="global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultInfo" />.
        /// </summary>
        public LatestSdmVersionResultInfo(global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelData sysSdmSystemModelById)
        {
            SysSdmSystemModelById = sysSdmSystemModelById;
        }

        public global::Melnotro.PlatformAPIClient.State.SysSdmSystemModelData SysSdmSystemModelById { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => (ulong)0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version)
        {
            return new global::Melnotro.PlatformAPIClient.State.LatestSdmVersionResultInfo(SysSdmSystemModelById);
        }
    }
}
namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A factory for creating instances of <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsResultInfo" />.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.SolSolutionsResult>
    {
        /// <summary>
        /// Initializes new instances of the <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsResultFactory" />.
        /// </summary>
        public SolSolutionsResultFactory()
        {
        }

        System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ISolSolutionsResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsResultInfo" />.
        /// </summary>
        /// <param name="dataInfo">
        /// The entity that hold the data of the result.
        /// </param>
        /// <param name="snapshot">
        /// The snapshot that holds the state of all entities of the entity store.
        /// </param>
        /// <returns>
        /// Returns a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsResultInfo" />.
        /// </returns>
        public global::Melnotro.PlatformAPIClient.SolSolutionsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.SolSolutionsResultInfo info1)
            {
                return new global::Melnotro.PlatformAPIClient.SolSolutionsResult(MapNonNullableISolSolutions_SolSolutionsNonNullableArray(info1.SolSolutions));
            }
            else
            {
                throw new global::System.ArgumentException("SolSolutionsResultInfo expected.");
            }
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions> MapNonNullableISolSolutions_SolSolutionsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SolSolutionData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutions_SolSolutions(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions MapNonNullableISolSolutions_SolSolutions(global::Melnotro.PlatformAPIClient.State.SolSolutionData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions retVal;
            if (data.__typename.Equals("SolSolution", global::System.StringComparison.Ordinal))
            {
                if (!data.CreatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutions_SolSolutions_SolSolution(data.CreatedAt.GetValueOrDefault(), data.CreatedById ?? throw new global::System.ArgumentNullException(), data.Description, data.FolderId ?? throw new global::System.ArgumentNullException(), data.Id ?? throw new global::System.ArgumentNullException(), data.ModifiedAt, data.ModifiedById, data.Name ?? throw new global::System.ArgumentNullException(), data.PreviewUrl ?? throw new global::System.ArgumentNullException(), MapNonNullableISolSolutions_SolSolutions_AttachmentsNonNullableArray(data.Attachments ?? throw new global::System.ArgumentNullException()), MapNonNullableISolSolutions_SolSolutions_HardwareProjectsNonNullableArray(data.HardwareProjects ?? throw new global::System.ArgumentNullException()), MapNonNullableISolSolutions_SolSolutions_EsdDocumentsNonNullableArray(data.EsdDocuments ?? throw new global::System.ArgumentNullException()), MapNonNullableISolSolutions_SolSolutions_SoftwareProjectsNonNullableArray(data.SoftwareProjects ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_Attachments> MapNonNullableISolSolutions_SolSolutions_AttachmentsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SolAttachmentData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_Attachments>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutions_SolSolutions_Attachments(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_Attachments MapNonNullableISolSolutions_SolSolutions_Attachments(global::Melnotro.PlatformAPIClient.State.SolAttachmentData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_Attachments retVal;
            if (data.__typename.Equals("SolAttachment", global::System.StringComparison.Ordinal))
            {
                if (data.AttachmentId == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.Name == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.Size.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutions_SolSolutions_Attachments_SolAttachment(data.AttachmentId, data.Name, data.Size.GetValueOrDefault(), data.Type ?? throw new global::System.ArgumentNullException(), data.Url ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_HardwareProjects> MapNonNullableISolSolutions_SolSolutions_HardwareProjectsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.DesProjectData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_HardwareProjects>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutions_SolSolutions_HardwareProjects(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_HardwareProjects MapNonNullableISolSolutions_SolSolutions_HardwareProjects(global::Melnotro.PlatformAPIClient.State.DesProjectData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_HardwareProjects retVal;
            if (data.__typename.Equals("DesProject", global::System.StringComparison.Ordinal))
            {
                if (!data.CreatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.Id == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.PreviewUrl == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.ProjectId == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.ProjectType.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.UpdatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutions_SolSolutions_HardwareProjects_DesProject(data.CreatedAt.GetValueOrDefault(), data.Description, data.Id, data.Name, data.PreviewUrl, data.ProjectId, data.ProjectType.GetValueOrDefault(), data.RequirementsBlockId, data.UpdatedAt.GetValueOrDefault(), data.Url ?? throw new global::System.ArgumentNullException(), data.WorkspaceUrl ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_EsdDocuments> MapNonNullableISolSolutions_SolSolutions_EsdDocumentsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SysEsdDocumentData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_EsdDocuments>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutions_SolSolutions_EsdDocuments(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_EsdDocuments MapNonNullableISolSolutions_SolSolutions_EsdDocuments(global::Melnotro.PlatformAPIClient.State.SysEsdDocumentData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_EsdDocuments retVal;
            if (data.__typename.Equals("SysEsdDocument", global::System.StringComparison.Ordinal))
            {
                if (!data.CreatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutions_SolSolutions_EsdDocuments_SysEsdDocument(data.CreatedAt.GetValueOrDefault(), data.CreatedById ?? throw new global::System.ArgumentNullException(), data.FolderId ?? throw new global::System.ArgumentNullException(), data.Id ?? throw new global::System.ArgumentNullException(), data.ModifiedAt, data.ModifiedById, data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_SoftwareProjects> MapNonNullableISolSolutions_SolSolutions_SoftwareProjectsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SftSoftwareProjectData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_SoftwareProjects>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutions_SolSolutions_SoftwareProjects(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_SoftwareProjects MapNonNullableISolSolutions_SolSolutions_SoftwareProjects(global::Melnotro.PlatformAPIClient.State.SftSoftwareProjectData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutions_SolSolutions_SoftwareProjects retVal;
            if (data.__typename.Equals("SftSoftwareProject", global::System.StringComparison.Ordinal))
            {
                if (!data.CreatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutions_SolSolutions_SoftwareProjects_SftSoftwareProject(data.CreatedAt.GetValueOrDefault(), data.CreatedById ?? throw new global::System.ArgumentNullException(), data.Description, data.FolderId ?? throw new global::System.ArgumentNullException(), data.Id ?? throw new global::System.ArgumentNullException(), data.ModifiedAt, data.ModifiedById, data.Name ?? throw new global::System.ArgumentNullException(), data.RepositoryUrl ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
}
namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A strongly typed operation result data info that holds the result
    /// data of the SolSolutions
    /// operation after serialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        /// <summary>
        /// Initializes new instances of type
        /// <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsResultInfo" />.
        /// </summary>
        public SolSolutionsResultInfo(global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SolSolutionData> solSolutions)
        {
            SolSolutions = solSolutions;
        }

        public global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SolSolutionData> SolSolutions { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => (ulong)0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version)
        {
            return new global::Melnotro.PlatformAPIClient.State.SolSolutionsResultInfo(SolSolutions);
        }
    }
}
namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A factory for creating instances of <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultInfo" />.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPageResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.SolSolutionsByPageResult>
    {
        /// <summary>
        /// Initializes new instances of the <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultFactory" />.
        /// </summary>
        public SolSolutionsByPageResultFactory()
        {
        }

        System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ISolSolutionsByPageResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultInfo" />.
        /// </summary>
        /// <param name="dataInfo">
        /// The entity that hold the data of the result.
        /// </param>
        /// <param name="snapshot">
        /// The snapshot that holds the state of all entities of the entity store.
        /// </param>
        /// <returns>
        /// Returns a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultInfo" />.
        /// </returns>
        public global::Melnotro.PlatformAPIClient.SolSolutionsByPageResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultInfo info1)
            {
                return new global::Melnotro.PlatformAPIClient.SolSolutionsByPageResult(MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2(info1.SolSolutionsByPagev2));
            }
            else
            {
                throw new global::System.ArgumentException("SolSolutionsByPageResultInfo expected.");
            }
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2 MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2(global::Melnotro.PlatformAPIClient.State.SolSolutionsByPagePayloadData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2 retVal;
            if (data.__typename.Equals("SolSolutionsByPagePayload", global::System.StringComparison.Ordinal))
            {
                var solutions = MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_SolutionsNonNullableArray(data.Solutions ?? throw new global::System.ArgumentNullException());
                if (!data.TotalCount.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutionsByPage_SolSolutionsByPagev2_SolSolutionsByPagePayload(solutions, data.TotalCount.GetValueOrDefault());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions> MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_SolutionsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SolSolutionData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions(global::Melnotro.PlatformAPIClient.State.SolSolutionData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions retVal;
            if (data.__typename.Equals("SolSolution", global::System.StringComparison.Ordinal))
            {
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution(data.Id ?? throw new global::System.ArgumentNullException(), data.Name ?? throw new global::System.ArgumentNullException(), data.Description, MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_AttachmentsNonNullableArray(data.Attachments ?? throw new global::System.ArgumentNullException()), MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocumentsNonNullableArray(data.EsdDocuments ?? throw new global::System.ArgumentNullException()), MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjectsNonNullableArray(data.SoftwareProjects ?? throw new global::System.ArgumentNullException()), MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjectsNonNullableArray(data.HardwareProjects ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments> MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_AttachmentsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SolAttachmentData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments(global::Melnotro.PlatformAPIClient.State.SolAttachmentData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments retVal;
            if (data.__typename.Equals("SolAttachment", global::System.StringComparison.Ordinal))
            {
                if (data.Name == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments_SolAttachment(data.Name);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments> MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocumentsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SysEsdDocumentData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments(global::Melnotro.PlatformAPIClient.State.SysEsdDocumentData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments retVal;
            if (data.__typename.Equals("SysEsdDocument", global::System.StringComparison.Ordinal))
            {
                if (data.Name == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments_SysEsdDocument(data.Name);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects> MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjectsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SftSoftwareProjectData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects(global::Melnotro.PlatformAPIClient.State.SftSoftwareProjectData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects retVal;
            if (data.__typename.Equals("SftSoftwareProject", global::System.StringComparison.Ordinal))
            {
                if (data.Name == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects_SftSoftwareProject(data.Name);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects> MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjectsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.DesProjectData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects MapNonNullableISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects(global::Melnotro.PlatformAPIClient.State.DesProjectData data)
        {
            global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects retVal;
            if (data.__typename.Equals("DesProject", global::System.StringComparison.Ordinal))
            {
                if (!data.ProjectType.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.ProjectId == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject(data.ProjectType.GetValueOrDefault(), data.ProjectId, data.Name);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
}
namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A strongly typed operation result data info that holds the result
    /// data of the SolSolutionsByPage
    /// operation after serialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPageResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        /// <summary>
        /// Initializes new instances of type
        /// <see cref="global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultInfo" />.
        /// </summary>
        public SolSolutionsByPageResultInfo(global::Melnotro.PlatformAPIClient.State.SolSolutionsByPagePayloadData solSolutionsByPagev2)
        {
            SolSolutionsByPagev2 = solSolutionsByPagev2;
        }

        public global::Melnotro.PlatformAPIClient.State.SolSolutionsByPagePayloadData SolSolutionsByPagev2 { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => (ulong)0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version)
        {
            return new global::Melnotro.PlatformAPIClient.State.SolSolutionsByPageResultInfo(SolSolutionsByPagev2);
        }
    }
}
namespace Melnotro.PlatformAPIClient.State
{
    /// <summary>
    /// A factory for creating instances of <see cref="global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultInfo" />.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignByIdResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Melnotro.PlatformAPIClient.SupRefDesignByIdResult>
    {
        /// <summary>
        /// Initializes new instances of the <see cref="global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultFactory" />.
        /// </summary>
        public SupRefDesignByIdResultFactory()
        {
        }

        System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Melnotro.PlatformAPIClient.ISupRefDesignByIdResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultInfo" />.
        /// </summary>
        /// <param name="dataInfo">
        /// The entity that hold the data of the result.
        /// </param>
        /// <param name="snapshot">
        /// The snapshot that holds the state of all entities of the entity store.
        /// </param>
        /// <returns>
        /// Returns a new instance of <see cref="global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultInfo" />.
        /// </returns>
        public global::Melnotro.PlatformAPIClient.SupRefDesignByIdResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            if (dataInfo is global::Melnotro.PlatformAPIClient.State.SupRefDesignByIdResultInfo info1)
            {
                return new global::Melnotro.PlatformAPIClient.SupRefDesignByIdResult(MapISupRefDesignById_SupRefDesignById(info1.SupRefDesignById));
            }
            else
            {
                throw new global::System.ArgumentException("SupRefDesignByIdResultInfo expected.");
            }
        }

        private global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById? MapISupRefDesignById_SupRefDesignById(global::Melnotro.PlatformAPIClient.State.SupRefDesignData? data)
        {
            if (data is null)
            {
                return default;
            }
            global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById? retVal;
            if (data?.__typename.Equals("SupRefDesign", global::System.StringComparison.Ordinal) == true)
            {
                if (data.ApplicationIds == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.CreatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.Description == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.EvaluationKitIds == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.HasEvalBoard.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.Id == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.IsVerified.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.PublisherId == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.StableName == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (data.Title == null)
                {
                    throw new global::System.ArgumentNullException();
                }
                if (!data.UpdatedAt.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                retVal = new global::Melnotro.PlatformAPIClient.SupRefDesignById_SupRefDesignById_SupRefDesign(data.ApplicationIds, data.BomId, data.CreatedAt.GetValueOrDefault(), data.Description, data.EvaluationKitIds, data.HasEvalBoard.GetValueOrDefault(), data.Id, data.IsVerified.GetValueOrDefault(), data.PublisherId, data.SourceUrl, data.StableName, data.Subtitle, data.Title, data.UpdatedAt.GetValueOrDefault(), MapNonNullableISupRefDesignById_SupRefDesignById_DesignFilesArray(data.DesignFiles ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles> MapNonNullableISupRefDesignById_SupRefDesignById_DesignFilesArray(
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.State.SupRefDesignFileData> list)
        {
            if (list == null) {
                throw new global::System.ArgumentNullException();
            }

            var retVal_1 = new global::System.Collections.Generic.List<global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles>();


            foreach (var variable_0 in list)
            {
                retVal_1.Add(MapISupRefDesignById_SupRefDesignById_DesignFiles(variable_0));
            }

            return retVal_1;
        }

        private global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles? MapISupRefDesignById_SupRefDesignById_DesignFiles(global::Melnotro.PlatformAPIClient.State.SupRefDesignFileData? data)
        {
            if (data is null)
            {
                return default;
            }
            global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles? retVal;
            if (data?.__typename.Equals("SupRefDesignFile", global::System.StringComparison.Ordinal) == true)
            {
                retVal = new global::Melnotro.PlatformAPIClient.SupRefDesignById_SupRefDesignById_DesignFiles_SupRefDesignFile(data.Extension ?? throw new global::System.ArgumentNullException(), data.Name ?? throw new global::System.ArgumentNullException(), data.Type ?? throw new global::System.ArgumentNullException(), data.Url ?? throw new global::System.ArgumentNullException());
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }
}
