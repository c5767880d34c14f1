namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// The names of the application preferences an ApplicationPreferencesChangedMessage tells of.
/// </summary>
public static class ApplicationPreferencesNames
{
    public const string AllowDeviceSheetEditing = "AllowDeviceSheetEditing";
}
