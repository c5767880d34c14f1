namespace VaultExplorer.Common.Interfaces
{
    /// <summary>A row that tells its content type by name (its icon is the content type's).</summary>
    public interface IContentTypeProvider
    {
        string Type { get; }
    }

    /// <summary>A row that tells the file of its image.</summary>
    public interface IImagePathProvider
    {
        string ImagePath { get; }
    }
}
