/*
 * Presents a read-only string-keyed dictionary to SDK callers as an
 * IXLibReadOnlyDictionaryByString. It offers count, key-by-index, value and key-presence lookups
 * over the wrapped dictionary, and exports each value through the adapter factory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using RT_XLibrariesInterfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// Dictionary&lt;string, object&gt; to SDK export adapter.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Infrastructure.Adapters.Adapter(typeof(IReadOnlyDictionary<string, object>), typeof(RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString), Infrastructure.Adapters.AdapterKind.Export)]
    internal class SdkLayerPropertyValueExportAdapter : Infrastructure.Adapters.ExportAdapterBase<IReadOnlyDictionary<string, object>, RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString>, RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString
    {
        /// <inheritdoc/>
        public SdkLayerPropertyValueExportAdapter(IReadOnlyDictionary<string, object> sourceObject, Infrastructure.Adapters.IAdapterFactory adapterFactory, object resolutionContext = null) : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        /// <inheritdoc/>
        protected override RT_XLibrariesInterfaces.IXLibReadOnlyDictionaryByString TargetObjectImpl => this;

        /// <inheritdoc/>
        public string GetSupportedInterfaces()
        {
            return SdkUtils.GetSupportedXLibInterfaces(TargetType);
        }

        /// <inheritdoc/>
        public int GetCount()
        {
            return SourceObject.Count;
        }

        /// <inheritdoc/>
        public string GetKey([In] int argIndex)
        {
            // Keys are reached by their position in the Keys enumeration, walking from the start
            // on each call. For keys a, b and c, index 1 gives b and index 3 or more gives null. A
            // negative index gives a, because Skip then skips nothing.
            return SourceObject.Keys.Skip(argIndex).FirstOrDefault();
        }

        /// <inheritdoc/>
        public IXLibObject GetValue([In][MarshalAs(UnmanagedType.BStr)] string argKey)
        {
            // This uses the indexer, so a key that is not present throws KeyNotFoundException;
            // callers can check ContainsKey first. The value is exported as IXLibValue.
            return AdapterFactory.ExportObject<object, IXLibValue>(SourceObject[argKey]);
        }

        /// <inheritdoc/>
        public bool ContainsKey([In][MarshalAs(UnmanagedType.BStr)] string argKey)
        {
            return SourceObject.ContainsKey(argKey);
        }
    }
}
