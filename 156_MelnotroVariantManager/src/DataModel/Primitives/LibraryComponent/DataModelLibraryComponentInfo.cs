/*
 * Plain data holders that describe where a library component comes from. A shared base carries
 * footprint and symbol part data, one subtype adds managed-source identifiers and another adds
 * unmanaged-source identifiers, and a wrapper holds a managed flag with a slot for each kind.
 */
using Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent;

namespace Melnotro.VariantManager.DataModel.Primitives.LibraryComponent
{
    internal class BaseComponentInfo : IBaseComponentInfo
    {
        /// <summary>
        /// Setters are internal, so code outside this assembly can only read these values.
        /// </summary>
        public string? FootprintGUID { get;  internal set; }

        public string? FootprintName { get;  internal set; }

        public int SymbolPartIndex { get;  internal set; }
    }

    internal class LibraryComponentInfo : ILibraryComponentInfo
    {
        public bool IsManaged { get; internal set; }

        public IManagedComponentInfo? ManagedComponent { get; internal set; }

        public IUnmanagedComponentInfo? UnmanagedComponent { get; internal set; }
    }
    
    internal class ManagedComponentInfo: BaseComponentInfo, IManagedComponentInfo
    {
        public string? VaultGUID { get; internal set; }

        public string? VaultHRID { get; internal set; }

        public string? RevisionGUID { get; internal set; }
    }

    internal class UnmanagedComponentInfo: BaseComponentInfo, IUnmanagedComponentInfo
    {
        public string? LibraryIdentifier { get; internal set; }

        public string? DesignItemID { get; internal set; }
    }
}
