namespace Melnotro.Infrastructure.Interactivity.FileDialogs
{
    /// <summary>
    /// The context of a file-open dialog.
    /// </summary>
    public class FileOpenContext : FileDialogContext
    {
        public FileOpenContext(string title) : base(title)
        {
        }

        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; }
        public bool Multiselect { get; set; }
    }
}
