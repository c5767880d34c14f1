namespace ConstraintsManager.Contracts.DataModels.Infrastructure;

/// <summary>
/// What a file dialog ended with: Success is null or false when it was cancelled.
/// </summary>
public class FileDialogResult
{
    public FileDialogResult(bool? success, string fileName)
    {
        Success = success;
        FileName = fileName;
    }

    public bool? Success { get; }
    public string FileName { get; }
}
