/*
 * Adds a library identifier and a design item ID to the base footprint info.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent
{
    public interface IUnmanagedComponentInfo : IBaseComponentInfo
    {
        string LibraryIdentifier { get; }

        string DesignItemID { get; }
    }
}
