/*
 * Adds a vault GUID, a vault HRID and a revision GUID to the base footprint info.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent
{
    public interface IManagedComponentInfo : IBaseComponentInfo
    {
        string VaultGUID { get; }

        string VaultHRID { get; }

        string RevisionGUID { get; }
    }
}
