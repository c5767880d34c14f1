/*
 * Exposes any non-generic sequence to COM as a read-only list. It counts and indexes by
 * enumerating the source with LINQ on each call, and it exports each item through the adapter
 * factory as an IXLibValue.
 */
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Adapters;
using Rt_LayerStackManager.Interfaces;
using RT_XLibrariesInterfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(IEnumerable), typeof(IXLibReadOnlyList))]
    internal class SdkLayerPropertyValueListExportAdapter : ExportAdapterBase<IEnumerable, IXLibReadOnlyList>, IXLibReadOnlyList
    {
        public SdkLayerPropertyValueListExportAdapter(IEnumerable sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override IXLibReadOnlyList TargetObjectImpl => this;


        public string GetSupportedInterfaces()
        {
            return SdkUtils.GetSupportedXLibInterfaces(TargetType);
        }

        public int GetCount()
        {
            return SourceObject.Cast<object>().Count();
        }

        public IXLibObject GetItem(int argIndex)
        {
            // Skip then FirstOrDefault walks to the position: for [a, b, c], index 2 yields c, an
            // index past the end yields null, and a negative index behaves like 0.
            object item = SourceObject.Cast<object>().Skip(argIndex).FirstOrDefault();
            // Dictionary entries export only their value, not the key.
            if (item is DictionaryEntry de)
                item = de.Value;

            return AdapterFactory.ExportObject<object, IXLibValue>(item, ResolutionContext);
        }
    }
}
