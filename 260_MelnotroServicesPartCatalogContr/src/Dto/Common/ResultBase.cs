/*
 * Base for results carrying a success flag and an error message.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public abstract class ResultBase
{
    public bool IsSuccess { get; set; }

    public string ErrorMessage { get; set; }
}
