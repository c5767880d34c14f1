/*
 * Converts design review transfer objects into the dialog's item, context and user types. It
 * HTML-decodes the review name and description and maps a missing context or initiator to null.
 */
using System.Web;
using Melnotro.DesignReview.Dto;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Context = Melnotro.DesignReview.Dto.Context;
using User = Melnotro.DesignReview.Dto.User;

namespace Melnotro.ProjectDialogs.SYRINEX.Utils;

internal static class DtoExtensions
{
    public static DesignReviewItem CreateDesignReviewItem(this DesignReview.Dto.DesignReview designReviewDto)
    {
        // HTML decoding turns entity text back into characters, so "A &amp; B" becomes "A & B".
        // Context and initiator fields are copied as they are.
        return new DesignReviewItem
        {
            Id = designReviewDto.Id,
            Name = HttpUtility.HtmlDecode(designReviewDto.Name),
            CreatedAt = designReviewDto.CreatedAt,
            Description = HttpUtility.HtmlDecode(designReviewDto.Description),
            Status = DesignReviewItem.ParseStatus(designReviewDto.Status),
            Context = CreateDesignReviewContext(designReviewDto.Context),
            Initiator = CreateDesignReviewInitiator(designReviewDto.Initiator)
        };
    }

    public static DesignReviewContext CreateDesignReviewContext(this Context contextDto)
    {
        // A review without a context yields a null Context on the item rather than an exception.
        if (contextDto == null)
            return null;

        return new DesignReviewContext
        {
            ProjectId = contextDto.ProjectId,
            RevisionId = contextDto.RevisionId,
            RevisionDateTime = contextDto.RevisionDateTime,
            Name = contextDto.Name,
            Contributor = contextDto.Contributor,
            Type = contextDto.Type,
            Subject = contextDto.Subject,
            Description = contextDto.Description,
            Comment = contextDto.Comment
        };
    }

    public static DesignReviewUser CreateDesignReviewInitiator(this User initiatorDto)
    {
        // A review without an initiator gives a null Initiator.
        if (initiatorDto == null)
            return null;

        // Field names differ between the types: Id maps to GUID, Name to UserName and Mail to
        // Email.
        return new DesignReviewUser
        {
            GUID = initiatorDto.Id,
            UserName = initiatorDto.Name,
            FullName = initiatorDto.FullName,
            Email = initiatorDto.Mail,
            ReviewNote = initiatorDto.ReviewNote,
            ReviewStatus = initiatorDto.ReviewStatus
        };
    }
}
