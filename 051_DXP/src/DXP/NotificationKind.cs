using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Document notification codes under the names the variant manager (156) broadcasts them by:
    /// a server document created, a project's modified state changed.
    /// </summary>
    public static class NotificationKind
    {
        public const int AfterServerDocumentCreated = Consts.cDocumentCreated;
        public const int AfterProjectModified = Consts.cDocumentModifiedChanged;
    }
}
