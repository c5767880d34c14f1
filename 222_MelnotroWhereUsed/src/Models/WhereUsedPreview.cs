/*
 * Outcome of a preview request: a URL or raw data on success, otherwise an error message.
 */
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedPreview : IWhereUsedPreview
{
    public string? Url { get; set; }

    public bool Success { get; set; }

    public string? ErrorMessage { get; set; }

    public byte[]? Data { get; set; }
}
