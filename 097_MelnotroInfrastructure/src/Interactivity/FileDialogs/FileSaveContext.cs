namespace Melnotro.Infrastructure.Interactivity.FileDialogs
{
    /// <summary>
    /// The context of a file-save dialog.
    /// </summary>
    public class FileSaveContext : FileDialogContext
    {
        public FileSaveContext(string title) : base(title)
        {
        }

        public bool AddExtension { get; set; }
        public bool CreatePrompt { get; set; }
        public bool OverwritePrompt { get; set; }
    }
}
