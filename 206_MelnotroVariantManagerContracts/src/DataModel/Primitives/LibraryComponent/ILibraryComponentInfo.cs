/*
 * Returned by ShowComponentSearch; holds managed and unmanaged component info alongside an
 * IsManaged flag.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent
{
    public interface ILibraryComponentInfo
    {
        bool IsManaged { get; }

        IManagedComponentInfo ManagedComponent { get; }

        IUnmanagedComponentInfo UnmanagedComponent { get; }
    }
}
