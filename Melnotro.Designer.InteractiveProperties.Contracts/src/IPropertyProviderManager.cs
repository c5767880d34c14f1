namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Finds the property provider plug-in that serves a document kind (loading it if needed).
    /// </summary>
    public interface IPropertyProviderManager
    {
        IPropertyProvider GetProviderByDocumentKind(string documentKind);
    }
}
