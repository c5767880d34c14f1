namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A property a grid shows beside the type's own (row number, source ...), read from the row rather than the entity.</summary>
    public interface IAttachedPropertyMetadata : IPropertyMetadata
    {
    }
}
