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
        VaultName,

        // Other versions' names of the same kinds, and the kinds they name that have none of the
        // same meaning here (a database table, the project's alternate library).
        Unknown = Any,
        Unmanaged = Any,
        Simple = NameNoType,
        Managed = VaultName,
        DBTable = 5,
        Alternate = 6
    }
}
