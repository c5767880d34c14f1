/*
 * Converts the requirements API client's DTOs into contract model objects through overloaded
 * extension methods that call one another. A block DTO maps each of its items through the item
 * overload, which in turn maps the item's verification items and linked annotations through their
 * own overloads. Only the requirement Id changes type, becoming a strict RequirementID. Every
 * other field is copied unchanged, and each nested collection is rebuilt as a new list.
 */
namespace Melnotro.Requirements.DataProvider.APIAdapters;

using Melnotro.Requirements.Client;
using Melnotro.Requirements.Contracts.Helpers;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Models;

using System.Linq;

internal static class DtoToModel
{
    public static RequirementBlockModel ToAdapterModel(this RequirementsDto dtoObject)
    {
        var model = new RequirementBlockModel();
        // Select(ToAdapterModel) binds to the RequirementDto overload by element type. The results
        // are appended to the list the new model already holds in Items.
        model.Items.AddRange(dtoObject.Items.Select(ToAdapterModel));

        return model;
    }

    public static RequirementItemModel ToAdapterModel(this RequirementDto dtoObject)
    {
        // Both nested collections pass through AsEmptyIfNull before being mapped element by
        // element. ToList then gives the model its own lists, separate from the DTO's.
        return new RequirementItemModel
        {
            Id = dtoObject.Id.ToStrictID<RequirementID>(),
            Url = dtoObject.Url,
            Identifier = dtoObject.Identifier,
            Text = dtoObject.Text,
            TextHtml = dtoObject.TextHtml,
            Title = dtoObject.Title,
            TotalItems = dtoObject.TotalItems,
            VerifiedItems = dtoObject.VerifiedItems,
            VerificationSummary = dtoObject.VerificationSummary,
            VerificationItems = dtoObject.VerificationItems
                .AsEmptyIfNull()
                .Select(ToAdapterModel)
                .ToList(),
            LinkedAnnotations = dtoObject.LinkedAnnotations
                .AsEmptyIfNull().Select(ToAdapterModel).ToList()
        };
    }

    /// <summary>
    /// The DTO's VerificationItemId becomes the model's Id. RequirementsDataProvider.SetStatusAsync
    /// later sends this Id, the Status and the LastItemRunId back to the service.
    /// </summary>
    public static RequirementVerificationItemModel ToAdapterModel(this RequirementVerificationItemDto dtoObject)
    {
        return new RequirementVerificationItemModel
        {
            Id = dtoObject.VerificationItemId,
            Name = dtoObject.Name,
            Status = dtoObject.Status,
            LastItemRunId = dtoObject.LastItemRunId
        };
    }
    
    /// <summary>
    /// The project id and name and the block id and name fill the model's project-side and
    /// block-side properties. GetLinkedRequirements attaches the result as BlockMappingInfo.
    /// </summary>
    public static RequirementBlockMappingModel ToAdapterModel(this ProjectBlockMappingDto dtoObject)
    {
        return new RequirementBlockMappingModel
        {
            A365ProjectId = dtoObject.ProjectId,
            A365ProjectName = dtoObject.ProjectName,
            ValispaceBlockId = dtoObject.BlockId,
            ValispaceBlockName = dtoObject.BlockName
        };
    }

    /// <summary>
    /// Each annotation's id, title, thread, task and thread-number fields are copied one to one.
    /// </summary>
    public static LinkedAnnotationModel ToAdapterModel(this LinkedAnnotationDto dtoObject)
    {
        return new LinkedAnnotationModel
        {
            AnnotationId = dtoObject.AnnotationId,
            Title = dtoObject.Title,
            ThreadId = dtoObject.ThreadId,
            TaskHrid = dtoObject.TaskHrid,
            RequirementThreadNo = dtoObject.RequirementThreadNo
        };
    }
}
