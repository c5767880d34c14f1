namespace Melnotro.Infrastructure.Interactivity.FileDialogs
{
    /// <summary>
    /// What a file dialog is asked (title, start folder and name, filter) and what it answers: the
    /// process sets Success when the user confirmed a file, with its FileName and the one-based
    /// FilterIndex of the filter in use.
    /// </summary>
    public abstract class FileDialogContext
    {
        protected FileDialogContext(string title)
        {
            Title = title;
        }

        public string Title { get; }
        public string InitialDirectory { get; set; }
        public string FileName { get; set; }
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public string DefaultExt { get; set; }
        public bool ValidateNames { get; set; }
        public bool DereferenceLinks { get; set; }
        public bool Success { get; set; }
    }
}
