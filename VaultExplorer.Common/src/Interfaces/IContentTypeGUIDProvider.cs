namespace VaultExplorer.Common.Interfaces
{
    /// <summary>A row that tells its content type (its icon column shows the content type's icon).</summary>
    public interface IContentTypeGUIDProvider
    {
        string ContentTypeGUID { get; }
    }
}
