namespace ConstraintsManager.Contracts.DataModels.Infrastructure;

/// <summary>
/// What an open or save file dialog is shown with.
/// </summary>
public class FileDialogSettings
{
    public string Title { get; set; }
    public string FileName { get; set; }
    public string InitialDirectory { get; set; }
    public string DefaultExt { get; set; }
    public string Filter { get; set; }
    public bool ValidateNames { get; set; }
    public bool CheckFileExists { get; set; }
    public bool CheckPathExists { get; set; }
}
