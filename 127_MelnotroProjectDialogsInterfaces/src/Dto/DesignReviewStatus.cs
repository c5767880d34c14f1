/*
 * Enumerates design review states; the default value zero is Unknown.
 */
using Melnotro.Sdk.DxpAppServer.DesignReview;
namespace Melnotro.ProjectDialogs.Interfaces.Dto;

public enum DesignReviewStatus
{
    Unknown,
    InProgress,
    Completed,
    Rejected,
    Cancelled,
}
