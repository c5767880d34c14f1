/*
 * Extension methods that map project-history DTOs from the app-server SDK onto the comments
 * contract models. There is one ToAdapterModel overload per DTO type, and each overload calls the
 * overloads for its nested DTOs. A history maps its events. Each event maps its affected files,
 * released items and tags, its optional clone and source projects, and its optional domain diff.
 * The domain diff in turn maps the board-size, component, layer, net and variant diffs. Null
 * collections become empty lists through AsEmptyIfNull, optional nested objects stay null through
 * ?., and enum values are converted with ToModel.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Tags;

namespace Melnotro.Comments.DataProvider.API.ProjectHistory.Adapters
{
    internal static class ProjectHistoryAPIExtensions
    {
        /// <summary>
        /// TotalCount is copied as given, not taken from Events.Count, so the two values are
        /// independent.
        /// </summary>
        public static ProjectHistoryModel ToAdapterModel(this Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.ProjectHistory dtoObject)
        {
            return new ProjectHistoryModel
            {
                Events = dtoObject.Events.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                IsLegacyProject = dtoObject.IsLegacyProject,
                TotalCount = dtoObject.TotalCount
            };
        }

        public static ProjectEventModel ToAdapterModel(this Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.ProjectEvent dtoObject)
        {
            // Select(ToAdapterModel) picks the overload that matches the element type, so each
            // collection uses its own mapper.
            return new ProjectEventModel
            {
                AffectedFiles = dtoObject.AffectedFiles.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                CloneProject = dtoObject.CloneProject?.ToAdapterModel(),
                Comment = dtoObject.Comment,
                CreatedAt = dtoObject.CreatedAt,
                CreatedByAvatarUrl = dtoObject.CreatedByAvatarUrl,
                CreatedByDisplayName = dtoObject.CreatedByDisplayName,
                CreatedByGuid = dtoObject.CreatedByGuid,
                CreatedByName = dtoObject.CreatedByName,
                DomainDiff = dtoObject.DomainDiff?.ToAdapterModel(),
                Guid = dtoObject.Guid,
                ProjectGuid = dtoObject.ProjectGuid,
                ProjectHrid = dtoObject.ProjectHrid,
                ProjectName = dtoObject.ProjectName,
                ReleasedItems = dtoObject.ReleasedItems.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                SimulationDataUrl = dtoObject.SimulationDataUrl ?? string.Empty,
                SourceProject = dtoObject.SourceProject?.ToAdapterModel(),
                Tags = dtoObject.Tags.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                Type = dtoObject.Type.ToModel(),
                VcsRevision = dtoObject.VcsRevision ?? string.Empty,
            };
        }

        public static AffectedFileModel ToAdapterModel(this AffectedFile dtoObject)
        {
            return new AffectedFileModel
            {
                Path = dtoObject.Path,
                Status = dtoObject.Status.ToModel<Contracts.Model.VcsFileStatus>()
            };
        }

        /// <summary>
        /// Serves both CloneProject and SourceProject, and copies only the guid, hrid and name.
        /// </summary>
        public static ProjectInfoModel ToAdapterModel(this ProjectInfo dtoObject)
        {
            return new ProjectInfoModel
            {
                Guid = dtoObject.Guid,
                Hrid = dtoObject.Hrid,
                Name = dtoObject.Name
            };
        }

        /// <summary>
        /// The diff's own status is converted alongside five lists, and each list is empty when the
        /// DTO's list is null.
        /// </summary>
        public static DomainDiffModel ToAdapterModel(this DomainDiff dtoObject)
        {
            return new DomainDiffModel
            {
                BoardSizeDiffs = dtoObject.BoardSizeDiffs.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                ComponentDiffs = dtoObject.ComponentDiffs.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                LayersDiffs = dtoObject.LayersDiffs.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                NetDiffs = dtoObject.NetDiffs.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
                Status = dtoObject.Status.ToModel<Contracts.Model.DiffStatus>(),
                VariantDiffs = dtoObject.VariantDiffs.AsEmptyIfNull().Select(ToAdapterModel).ToList()
            };
        }

        /// <summary>
        /// A flat field-by-field copy, apart from the Type conversion.
        /// </summary>
        public static ReleasedItemModel ToAdapterModel(this ReleasedItem dtoObject)
        {
            return new ReleasedItemModel
            {
                Hrid = dtoObject.Hrid,
                IsApplicable = dtoObject.IsApplicable,
                ItemGuid = dtoObject.ItemGuid,
                ItemRevisionGuid = dtoObject.ItemRevisionGuid,
                LifecycleColor = dtoObject.LifecycleColor,
                LifecycleState = dtoObject.LifecycleState,
                Type = dtoObject.Type.ToModel(),
                Variant = dtoObject.Variant,
                Version = dtoObject.Version
            };
        }

        /// <summary>
        /// A flat copy of tag metadata and its creator fields.
        /// </summary>
        public static TagItemModel ToAdapterModel(this TagItem dtoObject)
        {
            return new TagItemModel
            {
                CreatedAt = dtoObject.CreatedAt,
                CreatedByAvatarUrl = dtoObject.CreatedByAvatarUrl,
                CreatedByDisplayName = dtoObject.CreatedByDisplayName,
                CreatedByGuid = dtoObject.CreatedByGuid,
                Guid = dtoObject.Guid,
                Name = dtoObject.Name
            };
        }

        public static BoardSizeDiffModel ToAdapterModel(this BoardSizeDiff dtoObject)
        {
            // Only the change type is carried into the model.
            return new BoardSizeDiffModel
            {
                ChangeType = dtoObject.ChangeType.ToModel<Contracts.Model.ChangeType>()
            };
        }
        
        /// <summary>
        /// The old and new designators and the replaced and current part numbers are copied side by
        /// side, along with the schematic id and variant name.
        /// </summary>
        public static ComponentDiffModel ToAdapterModel(this ComponentDiff dtoObject)
        {
            return new ComponentDiffModel
            {
                Designator = dtoObject.Designator,
                OldDesignator = dtoObject.OldDesignator,
                PartNumber = dtoObject.PartNumber,
                ReplacedPartNumber = dtoObject.ReplacedPartNumber,
                SchId = dtoObject.SchId,
                VariantName = dtoObject.VariantName,
                ChangeType = dtoObject.ChangeType.ToModel<Contracts.Model.ChangeType>()
            };
        }
        
        public static LayersDiffModel ToAdapterModel(this LayersDiff dtoObject) 
        {
            return new LayersDiffModel
            {
                Name = dtoObject.Name,
                ChangeType = dtoObject.ChangeType.ToModel<Contracts.Model.ChangeType>()
            };
        }

        public static NetDiffModel ToAdapterModel(this NetDiff dtoObject) 
        {
            return new NetDiffModel
            {
                Name = dtoObject.Name,
                ChangeType = dtoObject.ChangeType.ToModel<Contracts.Model.ChangeType>()
            };
        }
        
        /// <summary>
        /// Both the name and the old name are kept next to UniqueId, together with the converted
        /// change type.
        /// </summary>
        public static VariantDiffModel ToAdapterModel(this VariantDiff dtoObject)
        {
            return new VariantDiffModel
            {
                Name = dtoObject.Name,
                OldName = dtoObject.OldName,
                UniqueId = dtoObject.UniqueId,
                ChangeType = dtoObject.ChangeType.ToModel<Contracts.Model.ChangeType>()
            };
        }
    }
}
