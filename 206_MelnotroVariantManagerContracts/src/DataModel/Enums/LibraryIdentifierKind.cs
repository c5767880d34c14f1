namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Which form the library identifier string takes, so it is read the right way.
    /// </summary>
    public enum LibraryIdentifierKind
    {
        Any,
        NameNoType,
        NameWithType,
        FullPath,
        VaultName
    }
}
