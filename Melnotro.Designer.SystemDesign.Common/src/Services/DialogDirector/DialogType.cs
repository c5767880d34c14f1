namespace Melnotro.Designer.SystemDesign.Services.DialogDirector
{
    /// <summary>
    /// The system designer's modal dialogs; a view model registers for one with ViewModelAttribute.
    /// </summary>
    public enum DialogType
    {
        Dialog,
        ConnectionManager,
        InlineConnector,
        PinCountPerEntry,
        ResolveConflicts,
    }
}
