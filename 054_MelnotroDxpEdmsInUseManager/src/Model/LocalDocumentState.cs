namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// One document of a locally open project: its paths (the original relative path is the one
    /// the server knows when the document was renamed), what the user does with it and its version
    /// control flags.
    /// </summary>
    public class LocalDocumentState
    {
        public string FullPath { get; set; }
        public string RelativePath { get; set; }
        public string OriginalRelativePath { get; set; }
        public LocalDocumentAction UserAction { get; set; }
        public bool VcsModified { get; set; }
        public bool VcsOutDated { get; set; }

        public override string ToString() => $"{RelativePath}: [{UserAction}]";
    }
}
