/*
 * Footprint GUID and name plus a symbol part index, shared by the managed and unmanaged component
 * info.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent
{
    public interface IBaseComponentInfo
    {
        string FootprintGUID { get; }

        string FootprintName { get; }

        int SymbolPartIndex { get; }
    }
}
