namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// The preview image of a where-used row: its URL or its bytes when Success is true, else the
/// error message.
/// </summary>
public interface IWhereUsedPreview
{
    string? Url { get; }

    bool Success { get; }

    string? ErrorMessage { get; }

    byte[]? Data { get; }
}
