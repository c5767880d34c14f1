namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// What a server update changed in one document.
    /// </summary>
    public class RemoteDocumentStateChangeReport
    {
        public string RelativePath { get; set; }
        public ChangeType ChangeTypes { get; set; }
    }
}
